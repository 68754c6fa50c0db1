using Shared.Common;
using Shared.Common.Extensions;
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using CommonData.PushSDK.BioData;

namespace CommonData.PushSDK
{
    /// <summary>
    /// Permite configurar los tipos biométricos
    /// y su compatibilidad con la SDK y el equipo.
    /// </summary>
    public static class ConfigurationExtensions
    {
        /// <summary>
        /// The expression must be a direct property access such as x =&gt; x.Prop. Anything else
        /// throws an InvalidCast when it is cast.
        /// </summary>
        public static TAttribute GetPropertyAttribute<TSource, TProperty, TAttribute>(
            Expression<Func<TSource, TProperty>> propertyExpression)
            where TAttribute : Attribute
        {
            return ((PropertyInfo)((MemberExpression)propertyExpression.Body).Member).GetCustomAttributes
                (typeof(TAttribute), true).FirstOrDefault() as TAttribute;
        }

        public static TValue GetPropertyAttributeValue<TSource, TProperty, TAttribute, TValue>(
            Expression<Func<TSource, TProperty>> propertyExpression,
            Func<TAttribute, TValue> valueSelector)
            where TAttribute : Attribute
        {
            var attr = GetPropertyAttribute<TSource, TProperty, TAttribute>(propertyExpression);

            // A missing attribute gives default(TValue) and the selector is not called.
            return attr == null ? default(TValue) : valueSelector(attr);
        }

        /// <summary>
        /// Obtener info del tipo biométrico.
        /// </summary>
        /// <param name="bioType">Tipo biométrico</param>
        public static BioDataConfigurationAttribute Configuration(this BioDataType bioType)
        {
            return bioType.Configuration<BioDataType, BioDataConfigurationAttribute>();
        }

        /// <summary>
        /// Obtener info del tipo de operación.
        /// </summary>
        /// <param name="operationType">Tipo de operación</param>
        public static OperationInfoAttribute Configuration(this OperationType operationType)
        {
            return operationType.Configuration<OperationType, OperationInfoAttribute>();
        }

        /// <summary>
        /// Obtener la info del soportado del tipo biométrico.
        /// </summary>
        /// <param name="bioType">Tipo biométrico</param>
        public static BioSupportAttribute GetSupports(this BioDataType bioType)
        {
            return bioType.Configuration<BioDataType, BioSupportAttribute>();
        }

        /// <summary>
        /// Obtener la info del tipo de multibiometria de una biometria.
        /// </summary>
        /// <param name="optionType">Enumerado</param>
        /// <param name="criteria">Criterio de seleccion del multibiometrico.</param>
        public static MultiBioAttribute MultiBioConfiguration(this Enum optionType, Func<MultiBioAttribute, Boolean> criteria = null)
        {
            return optionType.Configuration<Enum, MultiBioAttribute>(criteria);
        }

        /// <summary>
        /// Comprobar si un tipo biométrico es soportado
        /// por algún tipo de biometría.
        /// </summary>
        public static Boolean IsSupported(this BioDataType bioType)
        {
            var s = bioType.GetSupports();

            // Supported only when at least one type is listed and none of them is None; a single
            // None entry makes the bio type unsupported.
            return s?.SupportedTypes?.Length > 0 && s.SupportedTypes.All(st => st != MultiBioType.None);
        }

        /// <summary>
        /// Comprobar si un tipo biométrico es soportado 
        /// por la multibiometría.
        /// </summary>
        /// <param name="bioType">Tipo biométrico</param>
        /// <param name="multiBioType">Tipo multibiométrico</param>
        public static Boolean IsSupported(this BioDataType bioType, MultiBioType multiBioType)
        {
            // GetSupports cannot be null here, because IsSupported() already returned false for a
            // missing attribute.
            return bioType.IsSupported() && bioType.GetSupports().SupportedTypes.Contains(multiBioType);
        }

        /// <summary>
        /// Comprobar si un tipo biométrico es soportado 
        /// por la multibiometría bio.
        /// </summary>
        /// <param name="bioType">Tipo biométrico</param>
        /// <param name="multiBioType">Tipo multibiométrico</param>
        /// <param name="multiBioSubType">Subtipo multibiométrico</param>
        public static Boolean IsSupported(this BioDataType bioType, MultiBioType multiBioType, MultiBioSubType multiBioSubType)
        {
            return bioType.IsSupported(multiBioType) && multiBioType.IsSupported(multiBioSubType);
        }

        /// <summary>
        /// Comprobar si un subtipo de multibio
        /// está soportado por el equipo.
        /// </summary>
        /// <param name="multiBioType">Tipo multibiométrico</param>
        /// <param name="multiBioSubType">Subtipo multibiométrico</param>
        public static Boolean IsSupported(this MultiBioType multiBioType, MultiBioSubType multiBioSubType)
        {
            var info = multiBioType.Configuration<MultiBioType, MultiBioAttribute>();

            // If the type has an attribute whose SubTypes is null, as the types-only constructor
            // leaves it, Contains throws.
            return info != null && info.SubTypes.Contains(multiBioSubType);
        }

        public static Boolean IsSupported(this OperationSubject subject, MultiBioType multiBioType)
        {
            var config = subject.BioConfiguration();
            // Null-propagation makes a subject with no BioDataAttribute report unsupported.
            var bs = config?.BioType.GetSupports();

            return bs != null && bs.SupportedTypes.Contains(multiBioType);
        }

        /// <summary>
        /// Verificar si existe la clave del enumerado
        /// en un determinado tipo. Por defecto, devuelve la primera que encuente.
        /// </summary>
        /// <param name="enumerate">Objeto enumerado</param>
        /// <param name="type">Tipo de base de datos</param>
        public static Boolean HasKey(this Enum enumerate, Type type = null)
        {
            return !String.IsNullOrEmpty(enumerate.GetKey(type)?.Key);
        }

        /// <summary>
        /// Devuelve la clave de un tipo. Por defecto, devuelve la primera que encuentre.
        /// </summary>
        /// <param name="enumerate">Objeto enumerado</param>
        /// <param name="type">Tipo de base de datos</param>
        public static KeyAttribute GetKey(this Enum enumerate, Type type = null)
        {
            // A null type accepts the first KeyAttribute found, whatever its Type.
            Func<KeyAttribute, Boolean> criteria = a => type == null || a.Type == type;

            return enumerate.Configuration<Enum, KeyAttribute>(criteria);
        }

        /// <summary>
        /// Obtiene la configuración biométrica de un tipo.
        /// </summary>
        /// <param name="bioType">Tipo</param>
        public static BioDataAttribute BioConfiguration(this Enum bioType)
        {
            return bioType.Configuration<Enum, BioDataAttribute>();
        }

        /// <summary>
        /// Obtiene los subtipos 
        /// soportados por un tipo de multibio.
        /// </summary>
        /// <param name="multiBioType">Tipo</param>
        public static MultiBioAttribute MultiBioSubTypes(this MultiBioType multiBioType)
        {
            return multiBioType.Configuration<MultiBioType, MultiBioAttribute>();
        }
    }
}
