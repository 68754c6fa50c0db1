using System;

namespace ServiceCore {
    //Formularios de solicitudes
    public class PetitionsLinesEntity {
        ///<summary>
        ///Atributo o campo vinculado a la columna indice PETICIONES_LINEAS.
        /// Este tipo de dato este sujeto al consultado en la tabla PETICIONES_LINEAS.
        ///</summary>
        ///<returns>Indice</returns>
        public long Index  { get; set; }

        ///<summary>
        ///Atributo o campo vinculado a la columna IdPeticion de la tabla PETICIONES_LINEAS.
        /// Este tipo de dato este sujeto al consultado en la tabla PETICIONES_LINEAS.
        ///</summary>
        ///<value>Text [12]</value>
        ///<returns>Index</returns>
        public string IdPetition { get; set; } 

        ///<value> Numerico real</value>
        public short Subfamily { get; set; }

        ///<value> Numerico entero </value>
        public short Action { get; set; }

        ///<value> Numerico entero </value>
        public short Status { get; set; }

        ///<value>Text[254]</value>
        public string Value { get; set; }

        /// <summary>
        /// The parameterless constructor allows filling the properties one by one after creation.
        /// </summary>
        public PetitionsLinesEntity(){
        }

        /// <summary>
        /// Holds one line of a request, matching a row of PETICIONES_LINEAS. Arguments map to
        /// properties in the same order.
        /// </summary>
        public PetitionsLinesEntity(long index, string idPeticion, short subfamily, short action, short staus, string value){
            this.Index = index;
            this.IdPetition = idPeticion;
            this.Subfamily = subfamily;
            this.Action = action;
            this.Status = staus;
            this.Value = value; 
        }
    }

    //Tilde de all, dpto, centro, jefe en formulario solicitudes => privilegios por compañía
    public class PrivilegesCompaniesEntity{
        ///<value> Numerico real</value>
        ///<returns>Id</returns>
        public long Id  { get; set; }

        ///<value> Text [10]</value>
        ///<returns>Employee</returns>
        public string Employee { get; set; }

        ///<value> Numerico entero </value>
        ///<returns>EmpleAccAll</returns>
        public short EmpleAccAll  { get; set; }

        ///<value> Numerico entero</value>
        ///<returns>EmpleAccDepartment</returns>
        public short EmpleAccDepartment  { get; set; }

        ///<value> Numerico entero</value>
        ///<returns>EmpleACcCenter</returns>
        public short EmpleAccCenter  { get; set; }

        ///<value> Numerico entero</value>
        ///<returns>EmpleAccSupervisor</returns>
        public short EmpleAccSupervisor  { get; set; }

        /// <summary>
        /// The parameterless constructor allows filling the properties one by one after creation.
        /// </summary>
        public PrivilegesCompaniesEntity(){
        }

        /// <summary>
        /// Holds one employee's per-company privilege flags: all, department, center and
        /// supervisor. Each flag is a short value stored as given, and arguments are copied in
        /// parameter order.
        /// </summary>
        public PrivilegesCompaniesEntity(long id, string employee, short empleAccAll, short empleAccDepartment, short empleAccCenter, short empleAccSupervisor){
            this.Id = id;
            this.Employee = employee;
            this.EmpleAccAll = empleAccAll;
            this.EmpleAccDepartment = empleAccDepartment;
            this.EmpleAccCenter = empleAccCenter;
            this.EmpleAccSupervisor = empleAccSupervisor;
        }
    }

    public class UsersEntity{
        ///<value> Numerico real</value>
        ///<returns>Id</returns>
        public long Id  { get; set; }

        ///<value> Numerico entero </value>
        ///<returns>Root</returns>
        public short Root  { get; set; }

        ///<value> Text [10]</value>
        ///<returns>CompanyId</returns>
        public string CompanyId { get; set; }

        ///<value> Numerico entero</value>
        ///<returns>Template</returns>
        public short Template  { get; set; }

        /// <summary>
        /// The parameterless constructor allows filling the properties one by one after creation.
        /// </summary>
        public UsersEntity(){
        }

        /// <summary>
        /// Holds a user row. Root is stored as a short and is not converted to a bool here.
        /// </summary>
        public UsersEntity(long id, short root, string companyId, short template){
            this.Id = id;
            this.Root = root;
            this.CompanyId = companyId;
            this.Template = template;
        }
    }

    public class PetitionsEntity{
        ///<value> text </value>
        ///<returns>IdPetition</returns>
        public string IdPetition { get; set; }

        ///<value> Numerico entero </value>
        ///<returns>IdUser</returns>
        public short IdUser  { get; set; }

        ///<value> Tipo fecha </value>
        ///<returns>Date</returns>
        public string Date { get; set; }

        ///<value> Tipo fecha </value>
        ///<returns>Time</returns>
        public string Time { get; set; }

        ///<value> Numerico entero </value>
        ///<returns>Family</returns>
        public int Family  { get; set; }

        ///<value> Numerico entero </value>
        ///<returns>Status</returns>
        public short Status  { get; set; }

        ///<value> text[22] </value>
        ///<returns>Key</returns>
        public string Key { get; set; }

        ///<value> Numerico entero </value>
        ///<returns>SendStatus</returns>
        public short SendStatus  { get; set; }

        /// <summary>
        /// The parameterless constructor allows filling the properties one by one after creation.
        /// </summary>
        public PetitionsEntity(){
        }

        /// <summary>
        /// Holds a request header. Date and Time are kept as strings, so any ordering or comparison
        /// depends on their text format.
        /// </summary>
        public PetitionsEntity(string idPetition, short idUser, string date, string time, int family, short status, string key, short sendStatus){
            this.IdPetition = idPetition;
            this.IdUser = idUser;
            this.Date = date;
            this.Time = time;
            this.Family = family;
            this.Status = status;
            this.Key = key;
            this.SendStatus = sendStatus;
        }
    }
}
