/*
 * Resolves attributes attached to OptionType and OptionEnum values and builds a validation
 * attribute for an option. Validation first looks for an OptionValidationAttribute on the option
 * itself. Failing that, it reads the option's OptionInfoAttribute and takes the validation
 * attribute declared on its DataType. Either result then passes through
 * ApplyConcreteValidationRules, which may overwrite its limits in place for options carrying a
 * MultiBioAttribute.
 */
using CommonData;
using CommonData.PushSDK;
using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Linq;

namespace PushSDK {
    public static class ConfigurationExtensions {

        #region Public methods

        /// <summary>
        /// Fixes the enum type argument of the generic Configuration helper, so callers only name
        /// the attribute type.
        /// </summary>
        public static TAttribute Configuration<TAttribute>(this OptionType optionType) where TAttribute : Attribute {
            return optionType.Configuration<OptionType, TAttribute>();
        }

        public static TAttribute Configuration<TAttribute>(this OptionEnum optionEnum) where TAttribute : Attribute {
            return optionEnum.Configuration<OptionEnum, TAttribute>();
        }

        public static ValidationAttribute Validation(this Enum option) {
            var validationOption = option.Configuration<Enum, OptionValidationAttribute>();
            if (validationOption != null) {
                // No data type is passed on this path, so the MultiBio check in
                // ApplyConcreteValidationRules never changes the limits here.
                validationOption.ApplyConcreteValidationRules(option);
                return validationOption;
            }

            OptionInfoAttribute optionInfo = null;
            if (option is OptionType) {
                var op = (OptionType)option;
                optionInfo = op.Configuration<OptionInfoAttribute>();
            } else if (option is OptionEnum) {
                var oe = (OptionEnum)option;
                optionInfo = oe.Configuration<OptionInfoAttribute>();
            }
            // Null when the option is neither OptionType nor OptionEnum, or when it carries no
            // OptionInfoAttribute.
            if (optionInfo == null) {
                return null;
            }
            validationOption = optionInfo.DataType.Configuration<OptionDataType, OptionValidationAttribute>();
            if (validationOption == null) {
                return null;
            }
            validationOption.ApplyConcreteValidationRules(option, optionInfo.DataType);
            return validationOption;
        }
        #endregion

        #region Private methods

        private static void ApplyConcreteValidationRules(this ValidationAttribute validationConfig, Enum option, OptionDataType? dataType = null) {
            //Hay una tabla de definiciones para generalizar los criterios de validación de datos
            // En las Opciones que llevan el dato MultiBio (Y sólo en ellas) que ADEMÁS está configurado
            // para funcionar como Bio Única se pueden concretar los criterios de validación
            MultiBioAttribute requiredMB = null;
            if (option.GetType() == typeof(OptionType)) {
                var op = (OptionType)option;
                requiredMB = op.Configuration<MultiBioAttribute>();
            } else if (option.GetType() == typeof(OptionEnum)) {
                var oe = (OptionEnum)option;
                requiredMB = oe.Configuration<MultiBioAttribute>();
            }

            // Options without a MultiBioAttribute keep the validation limits exactly as read.
            if (requiredMB == null) {
                return;
            }
            // Limits are replaced only for MultiBio data marked concrete. Single throws unless
            // Types and SubTypes each hold exactly one element, and those elements' hash codes
            // become the lower and upper limits.
            if (dataType.HasValue && dataType.Value == OptionDataType.MultiBio && requiredMB.IsConcrete) {
                validationConfig.LowerLimit = requiredMB.Types.Single().GetHashCode();
                validationConfig.UpperLimit = requiredMB.SubTypes.Single().GetHashCode();
            }
        }

        #endregion
    }
}
