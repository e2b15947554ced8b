/// <summary>
/// Plain value struct carrying a user name, email and password together.
/// </summary>
public struct LoginRequestTemplate 
{
	public string userName;
	public string userEmail;
	public string userPassword;
}
