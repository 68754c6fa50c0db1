/*
 * Plain data holder for one employee's code, name, surname, mail and the IdInCharge, IdUbication
 * and IdCenter values. The full constructor copies each argument into the matching property
 * without checks, while the empty one leaves every property null.
 */
namespace ServiceCore
{
    public class EmployeeEntity
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string Surname { get; set; }
        public string Mail { get; set; }
        public string IdInCharge { get; set; }
        public string IdUbication { get; set; }
        public string IdCenter { get; set; }

        public EmployeeEntity() 
        {
        }

        public EmployeeEntity(string code, string name, string surname, string mail, string idInCharge, string idUbication, string idCenter)
        {
            this.Code = code;
            this.Name = name;
            this.Surname = surname;
            this.Mail = mail;
            this.IdInCharge = idInCharge;
            this.IdUbication = idUbication;
            this.IdCenter = idCenter;
        }
    }
}
