/*
 * Loads the time windows in which only access is forced, grouped by profile and day type, and
 * answers whether a given time of day falls inside one of them. StartManager stores the company id
 * and fills an in-memory dictionary from that company's PERFILES_FORZAR_ACCESO table. Only rows
 * with Publico = 0 are loaded. IsAccessOnly only reads that dictionary, so it returns false for
 * every input until StartManager has run.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorreTra.Punches;
using BD;
using Utils;

namespace TelneBex.Punches
{
    public class AccesOnlyTimeSlotsManager
    {
        /// <summary>
        /// Maps a "profile;day type" key to the windows loaded for that pair.
        /// </summary>
        private Dictionary<string, UserTimeSlots> _accessOnlyTimeSlots;
        private string _companyId;
        private readonly string dictionaryKey = "{0};{1}";

        public AccesOnlyTimeSlotsManager()
        {
            _accessOnlyTimeSlots = new Dictionary<string, UserTimeSlots>();
        }

        public bool StartManager(string companyId)
        {
            _companyId = companyId;
            return LoadDictionary();
        }

        private bool LoadDictionary()
        {
            IDB dB = IDB.Create();
            string key;
            string lastKey = string.Empty;
            UserTimeSlots userSlots = new UserTimeSlots();
            // The company id is appended to the table name. Ordering by profile and then day type
            // places the rows of one key next to each other, and the key-change test below relies
            // on that to build one list per key.
            dB.Query("SELECT IdPerfil, Desde, Hasta, IdTipoDia FROM PERFILES_FORZAR_ACCESO" + _companyId + " WHERE Publico = 0 ORDER BY IdPerfil, IdTipoDia");
            while (dB.Read())
            {
                // For profile "P1" and day type "2" the key is "P1;2".
                key = GetDictionaryKey(dB.GetString("IdPerfil"), dB.GetString("IdTipoDia"));
                // lastKey starts empty and a built key always contains ";", so the first row
                // always opens a new group.
                if (key != lastKey)
                {
                    // UserTimeSlots is a struct, but it holds a reference to the list. The copy
                    // stored in the dictionary and the local userSlots therefore share one list,
                    // so the Adds for later rows of the group reach the stored entry.
                    userSlots = new UserTimeSlots();
                    userSlots.AccessOnlyTimeSlots = new List<AccessOnlyTimeSlots>();
                    lastKey = key;
                    if (!_accessOnlyTimeSlots.ContainsKey(lastKey))
                    {
                        _accessOnlyTimeSlots.Add(lastKey, userSlots);
                    }
                }
                AccessOnlyTimeSlots slots;
                slots.From = Conversor.StringToTime(dB.GetString("Desde"));
                slots.To = Conversor.StringToTime(dB.GetString("Hasta"));
                userSlots.AccessOnlyTimeSlots.Add(slots);
            }
            dB.CloseReader();
            // True when the database layer reported no error.
            return !dB.HasErrors;
        }

        private string GetDictionaryKey(string userId, string dayType)
        {
            return string.Format(dictionaryKey, userId, dayType);
        }

        public bool IsAccessOnly(TimeSpan check, string userId, string dayType)
        {
            UserTimeSlots slots;
            bool isAccesOnly = false;
            // A profile and day type pair with no loaded rows has no entry and gives false.
            if (_accessOnlyTimeSlots.TryGetValue(GetDictionaryKey(userId, dayType), out slots))
            {
                for (int i = 0; i < slots.AccessOnlyTimeSlots.Count; i++)
                {
                    // From before To is a window inside one day, and both ends count: with
                    // 09:00-14:00, both 09:00 and 14:00 match.
                    if (slots.AccessOnlyTimeSlots[i].From < slots.AccessOnlyTimeSlots[i].To)
                    {
                        if (slots.AccessOnlyTimeSlots[i].From <= check && check <= slots.AccessOnlyTimeSlots[i].To)
                        {
                            isAccesOnly = true;
                            break;
                        }
                    }
                    else
                    {
                        // From at or after To wraps past midnight: with 22:00-06:00, 23:00 and
                        // 05:00 match and 12:00 does not. When From equals To, every time matches,
                        // because any check is either at or after From or at or before To.
                        if (slots.AccessOnlyTimeSlots[i].From <= check || check <= slots.AccessOnlyTimeSlots[i].To)
                        {
                            isAccesOnly = true;
                            break;
                        }
                    }
                }
            }
            return isAccesOnly;
        }

        private struct UserTimeSlots
        {
            public List<AccessOnlyTimeSlots> AccessOnlyTimeSlots;
        }
    }
}
