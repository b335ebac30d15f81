namespace zenmeVan
{
    // 图片按钮 UcBtn 即 SELDABEX.UcBtnB
    public class UcBtn : SELDABEX.UcBtnB { }
}
