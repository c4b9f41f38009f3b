/*
 * Login and registration modes, stored as int codes. Values 7 to 11 repeat the five kinds at 1 to
 * 5 with a Fix suffix, each offset by 6.
 */
namespace CommonUtil
{
    public enum LoginType
    {
        Login_Derectly = 1,

        Login_FromUrl = 2,
        /// <summary>
        /// 注册（正常）
        /// </summary>
        Login_Reqister = 3,
        /// <summary>
        /// 使用facebook登录
        /// </summary>
        Login_FromFaceBook = 4,
        /// <summary>
        /// 注册成为Facebook模式
        /// </summary>
        Register_FromFacebook = 5,
        /// <summary>
        ///  使用tencent登录
        /// </summary>
        Login_Tencent=6,

        /// <summary>
        /// Corresponds to Login_Derectly (1 + 6); the other Fix members follow the same offset.
        /// </summary>
        Login_DerectlyFix = 7,

        Login_FromUrlFix = 8,

        Login_ReqisterFix = 9,

        Login_FromFacebookFix = 10,

        Register_FromFacebookFix = 11,
    }
}
