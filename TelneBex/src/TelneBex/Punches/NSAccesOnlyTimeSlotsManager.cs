/*
 * Loads the forced-access time windows per profile and day type, and answers whether a time of day
 * falls in one, the same way as AccesOnlyTimeSlotsManager. Here the connection comes from
 * TELVORIAProvider for a database id, and the company suffix of the table is read from that
 * connection. StartManager must run before IsAccessOnly, which otherwise returns false for every
 * input.
 */
using System;
using System.Collections.Generic;
using System.Text;
using NorreTra.Punches;
using BD;
using Utils;

namespace TelneBex.Punches
{
    public class NSAccesOnlyTimeSlotsManager
    {
        private Dictionary<string, UserTimeSlots> _accessOnlyTimeSlots;
        /// <summary>
        /// Passed to TELVORIAProvider. The table's company suffix comes from the opened connection,
        /// not from this value.
        /// </summary>
        private string m_dbId;
        private readonly string dictionaryKey = "{0};{1}";

        public NSAccesOnlyTimeSlotsManager()
        {
            _accessOnlyTimeSlots = new Dictionary<string, UserTimeSlots>();
        }

        public bool StartManager(string dbId)
        {
            m_dbId = dbId;
            return LoadDictionary();
        }

        private bool LoadDictionary()
        {
            string key;
            string lastKey = string.Empty;
            UserTimeSlots userSlots = new UserTimeSlots();
            using (TELVORIA dB = TELVORIAProvider.GetTELVORIA(m_dbId))
            {
                // Ordering by profile and day type keeps each key's rows together, so the
                // key-change test below builds one list per key.
                dB.Query("SELECT IdPerfil, Desde, Hasta, IdTipoDia FROM PERFILES_FORZAR_ACCESO" + dB.CompanyId + " WHERE Publico = 0 ORDER BY IdPerfil, IdTipoDia");
                while (dB.Read())
                {
                    key = GetDictionaryKey(dB.GetString("IdPerfil"), dB.GetString("IdTipoDia"));
                    // A new key starts a fresh list. The struct copy placed in the dictionary
                    // shares that list with the local userSlots, so later rows of the same group
                    // are still added to the stored entry.
                    if (key != lastKey)
                    {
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
                // Read inside the using block, so the error state is taken before the connection
                // is disposed.
                return !dB.HasErrors;
            }
        }

        private string GetDictionaryKey(string userId, string dayType)
        {
            return string.Format(dictionaryKey, userId, dayType);
        }

        public bool IsAccessOnly(TimeSpan check, string userId, string dayType)
        {
            UserTimeSlots slots;
            bool isAccesOnly = false;
            // No entry for this profile and day type means no forced-access window, so the result
            // is false.
            if (_accessOnlyTimeSlots.TryGetValue(GetDictionaryKey(userId, dayType), out slots))
            {
                for (int i = 0; i < slots.AccessOnlyTimeSlots.Count; i++)
                {
                    // A same-day window includes both ends: with 13:00-15:00, both 13:00 and 15:00
                    // match.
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
                        // A window whose start is at or after its end crosses midnight: with
                        // 20:00-02:00, 21:00 and 01:00 match and 10:00 does not. Equal ends match
                        // every time.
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
