namespace SELLEZO.Framework.Mobile.Service.Interface
{
    /// <summary>
    /// TokenParameter is joined directly in front of Token, so it must include its own "=".
    /// </summary>
    public interface ISMCTokenParameters
    {
        /// <summary>
        /// Parameter that represents the Token on the String
        /// </summary>
        string Token { get; set; }

        /// <summary>
        /// Parameter that represents the Url Address
        /// </summary>
        string Address { get; set; }

        /// <summary>
        /// Parameter that represents how the Token is wrote in the QueryString.
        /// </summary>
        string TokenParameter { get; set; }

        /// <summary>
        /// Parameter that represents the User Name
        /// </summary>
        string UserName { get; set; }

        /// <summary>
        /// Parameter that represents the password
        /// </summary>
        string Password { get; set; }
    }
}
