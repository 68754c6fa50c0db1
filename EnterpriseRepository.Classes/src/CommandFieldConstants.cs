/*
 * Defines string constants naming command fields: employee, fingerprint, card, password and event
 * identifiers, plus biokey version, protocol and login combination.
 */
namespace EnterpriseRepository.Classes
{
  public static class CommandFieldConstants
  {

    public const string EmployeeId = "employee_id";
    public const string FingerprintId = "finger_id";
    public const string BiokeyVersion = "biokey_version";
    public const string CardId = "card_id";
    public const string Protocol = "protocol";
    public const string PasswordId = "password_id";
    public const string LoginCombination = "login_combination";
    public const string EventId = "event_id";
  }
}
