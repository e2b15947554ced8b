/// <summary>
/// Value struct holding a user name, email, password and verification token.
/// </summary>
public struct RegisterUserAccountRequestTemplate
{
	public string userName;
	public string userEmail;
	public string userPassword;
	public string userEmailVerificationToken;
}
