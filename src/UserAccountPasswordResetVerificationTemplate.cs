/// <summary>
/// Value struct holding a single password reset verification token string.
/// </summary>
public struct UserAccountPasswordResetVerificationTemplate
{
	public string userPasswordResetVerificationToken;
}
