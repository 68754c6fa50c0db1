/*
 * Collects validation messages for one source object, grouped by importance level. The dictionary
 * is created lazily on the first added error, so a fresh result has null Errors and reports
 * Success. Results from other validated types can be merged in level by level. The text form lists
 * every level's messages, and the implicit string conversion yields null on success.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Shared.Common;

namespace CommonData.PushSDK
{ 

    /// <summary>
    /// Being a struct, a copy made before the first error does not share the dictionary created
    /// later. Copies made after that point do share it.
    /// </summary>
    public struct SDKValidationResult<TSource> where TSource : CommandTransformable<TSource>
    {
        public SDKValidationResult(TSource source)
        {
            Source = source;
            Errors = null;
        }

        public TSource Source { get; }
        /// <summary>
        /// True both when no error was ever added and when the dictionary exists but is empty.
        /// </summary>
        public bool Success => Errors == null || !Errors.Any();
        public Dictionary<ImportanceLevel, List<string>> Errors { get; private set; }

        private string GetAllErrors()
        {
            if (Success) return "OK";

            var collector = new StringBuilder($"{typeof(TSource).Name} is invalid.");
            foreach (var level in Errors.Keys)
            {
                collector.AppendLine(GetErrors(level));
            }
            return collector.ToString();
        }
        /// <summary>
        /// Returns null on success or when the level has no entry. Otherwise it returns "Level:"
        /// followed by that level's messages, one per line.
        /// </summary>
        public string GetErrors(ImportanceLevel importanceLevel)
        {
            string collector = null;
            if (!Success)
            {
                if (Errors.ContainsKey(importanceLevel))
                {
                    collector = $"{importanceLevel}:{string.Join(Environment.NewLine, Errors[importanceLevel])}";
                }
            }

            return collector;
        }
            
        /// <summary>
        /// Files the message under Recomended, creating the dictionary and list as needed.
        /// </summary>
        public void AddError(string reason)
        {
            Errors = Errors ?? new Dictionary<ImportanceLevel, List<string>>();
            if (!Errors.ContainsKey(ImportanceLevel.Recomended)) Errors.Add(ImportanceLevel.Recomended, new List<string>());
            Errors[ImportanceLevel.Recomended].Add(reason);
        }

        public void AddError(ImportanceLevel importanceLevel, string reason)
        {
            InitializeIfNecessary(importanceLevel);
            Errors[importanceLevel].Add(reason);
        }

        public void AddErrors(ImportanceLevel importanceLevel, IEnumerable<string> reasons)
        {
            InitializeIfNecessary(importanceLevel);
            Errors[importanceLevel].AddRange(reasons);
        }

        /// <summary>
        /// Merges another result's messages into the matching levels here. A successful result adds
        /// nothing.
        /// </summary>
        public void AddErrors<TValidable>(SDKValidationResult<TValidable> validation) where TValidable : CommandTransformable<TValidable>
        {
            if (validation.Success) return;

            foreach (var reason in validation.Errors.Keys)
            {
                AddErrors(reason, validation.Errors[reason]);
            }
        }

        private void InitializeCollection()
        {
            if (Errors == null) {
                Errors = new Dictionary<ImportanceLevel, List<string>>();
            }
        }

        private void InitializeIfNecessary(ImportanceLevel importanceLevel)
        {
            InitializeCollection();

            if (!Errors.ContainsKey(importanceLevel)) {
                Errors.Add(importanceLevel, new List<string>());
            }
        }

        public override string ToString()
        {
            return GetAllErrors();
        }

        /// <summary>
        /// Yields null for a successful result, so callers can test the string for null. Otherwise
        /// it yields the full error text.
        /// </summary>
        public static implicit operator string(SDKValidationResult<TSource> validation) => !validation.Success ? validation.GetAllErrors() : null;
    }
}
