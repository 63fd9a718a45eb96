/// <summary>
/// 结果码的另一种写法（背包模块用）：ResultCode.CodeStatus.SUCCESS 即 EResultCode.scucess
/// </summary>
public static class ResultCode
{
    public static class CodeStatus
    {
        public const EResultCode SUCCESS = EResultCode.scucess;
    }
}
