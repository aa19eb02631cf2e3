// 替身：框架的命令、可共享的布尔值与集合变化监听。
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows.Input;

namespace DALMELIO.Framework
{
    public class RelayCommand : ICommand
    {
        private readonly Action<object> execute;
        private readonly Func<bool> canExecute;

        public RelayCommand(Action<object> execute, Func<bool> canExecute = null)
        {
            this.execute = execute;
            this.canExecute = canExecute;
        }

        public event EventHandler CanExecuteChanged;

        public bool CanExecute(object parameter) => canExecute == null || canExecute();

        public void Execute(object parameter) => execute(parameter);
    }

    /// <summary>
    /// 可在多处共享同一实例的布尔值；Edit 为 false 时界面不可改
    /// </summary>
    public class g7bool
    {
        public g7bool() { }

        public g7bool(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }

        public bool Edit { get; set; } = true;

        public static implicit operator bool(g7bool b) => b != null && b.Value;

        public static implicit operator g7bool(bool b) => new g7bool(b);
    }

    public static class GNotifyManager
    {
        /// <summary>
        /// 集合本身（source 所指属性被替换）、集合增删或其中一项的属性改变时回调
        /// </summary>
        public static void RegistListener<T>(Expression<Func<T>> source, Action onChanged, bool fireNow)
        {
            var get = source.Compile();
            PropertyChangedEventHandler itemChanged = (s, e) => onChanged();
            NotifyCollectionChangedEventHandler listChanged = (s, e) =>
            {
                foreach (var item in e.OldItems ?? new object[0]) if (item is INotifyPropertyChanged n) n.PropertyChanged -= itemChanged;
                foreach (var item in e.NewItems ?? new object[0]) if (item is INotifyPropertyChanged n) n.PropertyChanged += itemChanged;
                onChanged();
            };
            object hooked = null;
            void Hook()
            {
                if (hooked is INotifyCollectionChanged old) old.CollectionChanged -= listChanged;
                foreach (var item in hooked as IEnumerable ?? new object[0]) if (item is INotifyPropertyChanged n) n.PropertyChanged -= itemChanged;
                hooked = get();
                if (hooked is INotifyCollectionChanged list) list.CollectionChanged += listChanged;
                foreach (var item in hooked as IEnumerable ?? new object[0]) if (item is INotifyPropertyChanged n) n.PropertyChanged += itemChanged;
            }
            Hook();
            var member = source.Body as MemberExpression;
            if ((member?.Expression as ConstantExpression)?.Value is INotifyPropertyChanged owner)
                owner.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName != member.Member.Name) return;
                    Hook();
                    onChanged();
                };
            if (fireNow) onChanged();
        }
    }
}
