/*
 * Builds event definitions from database records and answers questions about them: whether an
 * event is the work code, a system code, a given type or paid. Two factory overloads read the same
 * columns, one from a TELVORIA record and one from an IDB record. The query methods only read the
 * fields those factories fill. Accruals starts empty and is filled elsewhere; ToString renders it.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CommonData.Enterprise;

using ExtensionMethods;

using BD;

namespace NorreTra
{
    public struct Event
    {
        public string Code;
        public string Description;
        public EventType EventType;
        public bool AllowPunching, CountAsWork, IsExtensible;
        public int ExtensionLimit;
        public bool CreateLog, DeductsFromDutyTime;
        public List<Accrual> Accruals;
        public int TimesAllowed;


        /// <summary>
        /// Every field of the struct must be assigned before it can be returned, so a field added
        /// to Event also needs a line here and in the IDB overload. The Tipo integer is converted
        /// to EventType with ParseEnum.
        /// </summary>
        public static Event New(TELVORIA dr)
        {
            Event newEvent;

            newEvent.Code = dr.GetString("Codigo");
            newEvent.Description = dr.GetString("Descripcion");
            newEvent.EventType = dr.GetInt("Tipo").ParseEnum<EventType>();
            newEvent.AllowPunching = dr.GetBool("PermiteFichaje");
            newEvent.IsExtensible = dr.GetBool("Extensible");
            newEvent.ExtensionLimit = dr.GetInt("MaximoDias");
            newEvent.CountAsWork = dr.GetBool("Valorada");
            newEvent.CreateLog = dr.GetBool("GeneraHistorico");
            newEvent.DeductsFromDutyTime = dr.GetBool("DescuentaHorasEstandar");
            // Accruals is not a column; each event gets its own empty list here.
            newEvent.Accruals = new List<Accrual>();
            newEvent.TimesAllowed = dr.GetInt("VecesPermitidas");

            return newEvent;
        }

        public static Event New(IDB dr)
        {
            Event newEvent;

            newEvent.Code = dr.GetString("Codigo");
            newEvent.Description = dr.GetString("Descripcion");
            newEvent.EventType = dr.GetInt("Tipo").ParseEnum<EventType>();
            newEvent.AllowPunching = dr.GetBool("PermiteFichaje");
            newEvent.IsExtensible = dr.GetBool("Extensible");
            newEvent.ExtensionLimit = dr.GetInt("MaximoDias");
            newEvent.CountAsWork = dr.GetBool("Valorada");
            newEvent.CreateLog = dr.GetBool("GeneraHistorico");
            newEvent.DeductsFromDutyTime = dr.GetBool("DescuentaHorasEstandar");
            newEvent.Accruals = new List<Accrual>();
            newEvent.TimesAllowed = dr.GetInt("VecesPermitidas");

            return newEvent;
        }

        /// <summary>
        /// A default Event has a null Code, so it counts as empty.
        /// </summary>
        public bool IsEmpty => string.IsNullOrEmpty(this.Code);

        public bool IsWork()
        {
            return this.IsEqual("0000");
        }

        /// <summary>
        /// With no argument, this returns true for any code other than "0000" that does not start
        /// with "S". A null Code makes the conditional call yield null, which is not true, so a
        /// default Event also returns true. With an argument, it is an exact, case-sensitive code
        /// match.
        /// </summary>
        public bool HasEvent(string systemEvent = null)
        {
            return string.IsNullOrEmpty(systemEvent) ? 
                !this.IsWork() && this.Code?.StartsWith("S") != true : this.IsEqual(systemEvent);

        }

        /// <summary>
        /// Null or empty input returns false, so an empty code never matches, even for an event
        /// whose Code is empty.
        /// </summary>
        internal bool IsEqual(string systemEvent)
        {
            if (string.IsNullOrEmpty(systemEvent))
            {
                return false;
            }

            return this.Code == systemEvent;
        }

        public bool IsType(EventType eventType)
        {
            return this.EventType == eventType;
        }

        public bool IsPaidEvent => this.CountAsWork || this.DeductsFromDutyTime;

        public override string ToString()
        {
            // For example, code A1 with description Desc gives "[A1]-[Desc][Type][x],[y]"; with no
            // accruals the last part is "[]".
            string strAccruals = "[" + string.Join("],[", this.Accruals.Select(c => c.ToString())) + "]";
            string strEventCodeName = "[" + this.Code + "]-[" + this.Description + "]";
            string strEventType = $"[{this.EventType}]";

            return strEventCodeName + strEventType + strAccruals;
        }
    }
}
