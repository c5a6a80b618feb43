/// <summary>
/// A rival's driver.
/// </summary>
public class RoleInfo
{
}
