/// <summary>
/// Holds a signature check whose IsCorrect returns false every time.
/// </summary>
public class SignatureVerify
{
	public SignatureVerify()
	{
	}

	public static bool IsCorrect()
	{
		return false;
	}
}
