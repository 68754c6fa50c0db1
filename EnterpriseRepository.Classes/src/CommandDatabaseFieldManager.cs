/*
 * Translates between the CommandField enum and the column names used for command fields in the
 * database, in both directions. The two switches hold the same eight pairs, so a value mapped one
 * way maps back to itself the other way. Any value outside those pairs raises a
 * RepositoryException whose text comes from ExceptionTexts.CommandFieldNotSupported.
 */
using CommonData.EnterpriseRepository;
using IRepository.Exceptions;
using IRepository.Language;

namespace EnterpriseRepository.Classes
{
    public class CommandDatabaseFieldManager
    {
        /// <summary>
        /// Adding a member to CommandField needs a case here and a matching case in
        /// GetCommandFieldFromDatabaseField, or the round trip breaks for that member.
        /// </summary>
        public static string GetDatabaseFieldFromCommandField(CommandField field)
        {
            switch (field)
            {
                case CommandField.EmployeeId:
                    return "employee_id";
                case CommandField.FingerId:
                    return "finger_id";
                case CommandField.BiokeyVersion:
                    return "biokey_version";
                case CommandField.CardId:
                    return "card_id";
                case CommandField.PasswordId:
                    return "password_id";
                case CommandField.LoginMethodCombination:
                    return "login_combination";
                case CommandField.Protocol:
                    return "protocol";
                case CommandField.EventId:
                    return "event_id";
                default:
                    throw new RepositoryException(string.Format(ExceptionTexts.CommandFieldNotSupported, field));
            }
        }

        public static CommandField GetCommandFieldFromDatabaseField(string field)
        {
            // Matching is ordinal and case-sensitive, so "Employee_Id" or a padded name reaches
            // the default and throws; a null field matches no case and throws as well.
            switch (field)
            {
                case "employee_id":
                    return CommandField.EmployeeId;
                case "finger_id":
                    return CommandField.FingerId;
                case "biokey_version":
                    return CommandField.BiokeyVersion;
                case "card_id":
                    return CommandField.CardId;
                case "password_id":
                    return CommandField.PasswordId;
                case "login_combination":
                    return CommandField.LoginMethodCombination;
                case "protocol":
                    return CommandField.Protocol;
                case "event_id":
                    return CommandField.EventId;
                default:
                    throw new RepositoryException(string.Format(ExceptionTexts.CommandFieldNotSupported, field));
            }
        }
    }
}
