namespace DALMELIO.ComnPkg
{
    /// <summary>
    /// 清单类别；名称即解决方案下的文件夹
    /// </summary>
    public enum BQSort
    {
        投标清单
    }

    /// <summary>
    /// 标书文件类别
    /// </summary>
    public enum BidSort
    {
        答疑文件
    }
}
