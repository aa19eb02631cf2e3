namespace DALMELIO.ComnPkg
{
    /// <summary>
    /// 清单附加文件信息（清单.json 的内容）
    /// </summary>
    public class EXTFileInfo
    {
        public string EXTFileName { get; set; }
    }
}
