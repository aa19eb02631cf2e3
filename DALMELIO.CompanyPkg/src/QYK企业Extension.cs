/*
 * Gathers one chosen collection across many companies, writes each company's 企业名称 onto its
 * elements, and returns only the selected elements.
 */
namespace DALMELIO.CompanyPkg
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;

    public  static  class QYK企业Extension
    {
         ///返回已选中的附件
        public static ObservableCollection<TResult> ReadSelect<TResult>(this IEnumerable<QYK企业> source, Func<QYK企业, G7QYKCollection<TResult>> selector) where TResult :  QYKModel
        {
            // Every element gets the name, selected or not, before filtering. A null collection
            // from selector throws here.
            foreach (var item in source)
            {
                foreach (var item1 in selector(item))
                {
                    item1.企业名称 = item.企业名称;            
                }             
            }
            return new ObservableCollection<TResult>(source.SelectMany(selector).Where(p=>p.是否选中));
        }
       
     

    }
}
