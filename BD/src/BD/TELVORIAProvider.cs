/*
 * Keeps a process-wide registry of database settings keyed by id and hands out TELVORIA connectors
 * built from them. GetTELVORIA looks up the settings by id, throwing DBIDNotExistException with
 * the calling member's name when the id is unknown, then asks the settings to create the connector
 * and applies the requested isolation level. Registration, removal and bulk actions all go through
 * the shared collection's thread-safe methods. The class also holds two process-wide flags, and
 * its static constructor optionally routes Npgsql logging to a custom provider. Dispose releases
 * the whole registry and is meant only for process shutdown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.CompilerServices;
using CommonData;
using static CommonData.ConditionalBehaviours;
using DB.Enums;
using DB.Exceptions;
using DB.Logger;
using Npgsql.Logging;
using Shared.Common.Extensions;
using Shared.Common.ThreadSafe;

namespace BD
{
  public class TELVORIAProvider
  {
    #region private attributes

    /// <summary>
    /// The single registry shared by every caller; all access goes through its Safe* methods or its
    /// own Add, Delete and Get members.
    /// </summary>
    private static DbSettingsCollection m_databases = new DbSettingsCollection();

    private static readonly object m_isLoadingDevicesLock = new object();
    private static readonly object m_isChangingDSTLock = new object();
    private static bool m_isLoadingDevices = false;
    private static bool m_isChangingDST = false;

    #endregion

    #region constants

    /// <summary>
    /// Default for GetTELVORIA; callers that omit isolationLevel get Snapshot.
    /// </summary>
    private const IsolationLevel  DEFAULT_ISOLATIONLEVEL  = IsolationLevel.Snapshot;

    #endregion

    public static IEnumerable<DbSettings> DbSettings
    {
      get { return m_databases.GetDbSettings(); }
    }

    public static int DbSettingsCount
    {
      get { return m_databases.Count; }
    }

    public static bool IsLoadingDevices
    {
      get
      {
        return m_isLoadingDevices;
      }

      set
      {
        // Writes are serialized by the lock, but the getter reads the field without taking it.
        lock( m_isLoadingDevicesLock )
        {
          m_isLoadingDevices = value;
        }
      }
    }

    public static bool IsChangingDST
    {
      get
      {
        return m_isChangingDST;
      }

      set
      {
        lock( m_isChangingDSTLock )
        {
          m_isChangingDST = value;
        }
      }
    }

    static TELVORIAProvider()
    {
      // Only when this testing switch is on are Npgsql messages at Error level sent to the custom
      // provider, with parameter values kept out of the logs.
      if( ConditionalBehaviours.TestingCommon.Database.LogConnector )
      {
        var npgsqlLogLevel = NpgsqlLogLevel.Error;
        var isParameterLoggingEnabled = false;
        NpgsqlLogManager.Provider = new NpgsqlCustomLoggingProvider(npgsqlLogLevel, true, true);
        NpgsqlLogManager.IsParameterLoggingEnabled = isParameterLoggingEnabled;
      }
    }

    /// <summary>
    /// Recupera un Connector a partir de un Id
    /// Si no se encuentra ninguno con tal Id, se lanza una excepción
    /// </summary>    
    /// <param name="dbId">ID del objeto a buscar</param>
    /// <param name="isolationLevel">Nivel de aislamiento</param>
    /// <param name="prepareQuery">Indica si la conexión se crea para sentencias preparadas o no</param>
    /// <param name="enablePool">Permite habilitar / deshabilitar el pool de conexiones para este Connector</param>
    /// <param name="memberName">El nombre del método que llama a este método</param>
    /// <returns></returns>
    public static TELVORIA GetTELVORIA( string dbId , IsolationLevel isolationLevel = DEFAULT_ISOLATIONLEVEL , bool prepareQuery = false , bool enablePool = true , [CallerMemberName] string memberName = "" )
    {
      // The caller's name is passed on explicitly, so an unknown id produces an exception that
      // names the original caller rather than this overload.
      return GetTELVORIA( GetSettingsThrowsIfNotFound( dbId , memberName ) , isolationLevel , prepareQuery , enablePool , memberName );
    }

    /// <summary>
    /// Recupera un Connector a partir de un Settings
    /// </summary>
    /// <param name="settings">Settings del Connector a buscar</param>
    /// <param name="isolationLevel">Nivel de aislamiento</param>
    /// <param name="prepareQuery">Indica si la conexión se crea para sentencias preparadas o no</param>
    /// <param name="enablePool">Permite habilitar / deshabilitar el pool de conexiones para este Connector</param>
    /// <param name="memberName">El nombre del método que llama a este método</param>
    /// <returns></returns>
    public static TELVORIA GetTELVORIA( DbSettings settings , IsolationLevel isolationLevel = DEFAULT_ISOLATIONLEVEL , bool prepareQuery = false , bool enablePool = true , [CallerMemberName] string memberName = "" )
    {
      // Nothing is registered here: the settings object is used as given, and the connector it
      // creates is returned.
      return InstantiateConnector( settings , isolationLevel , prepareQuery , enablePool , memberName );
    }

    /// <summary>
    /// Agrega una configuración en el proveedor mediante un objeto <c>Settings</c>
    /// </summary>
    /// <param name="settings">Settings del Connector a agregar</param>    
    /// <returns></returns>
    public static void AddTELVORIAConfig( DbSettings settings )
    {
      // Adds the settings to the shared registry; the optional trace line is written only after
      // the add has returned.
      m_databases.AddDbSettings( settings );

      if( ConditionalBehaviours.TestingCommon.TraceCompaniesOperations )
      {
        LogExtensions.LogInfo( $"[DbSettingsCollection.AddDbSettings] => {ConditionalBehaviours.Software} - {settings}" );
      }
    }

    /// <summary>
    /// Elimina una configuración del proveedor mediante un <c>Id</c>
    /// </summary>
    /// <param name="dbId">ID del objeto a eliminar</param>
    /// <returns></returns>
    public static bool DeleteTELVORIA( string dbId )
    {
      if( ConditionalBehaviours.TestingCommon.TraceCompaniesOperations )
      {
        LogExtensions.LogInfo( $"[DbSettingsCollection.DeleteDbSettings] => {ConditionalBehaviours.Software} - {GetDbSettings( dbId )?.ToString() ?? dbId}" );
      }

      return m_databases.DeleteDbSettings( dbId );
    }

    /// <summary>
    /// Elimina una configuración del proveedor mediante un objeto <c>Settings</c>
    /// </summary>
    /// <param name="settings">Settings del Connector a eliminar</param>
    /// <returns></returns>
    public static bool DeleteTELVORIA( DbSettings settings )
    {
      if( ConditionalBehaviours.TestingCommon.TraceCompaniesOperations )
      {
        LogExtensions.LogInfo( $"[DbSettingsCollection.DeleteDbSettings] => {ConditionalBehaviours.Software} - {settings}" );
      }

      return m_databases.DeleteDbSettings( settings );
    }

    /// <summary>
    /// Recuperar la configuración de un objeto <c>Settings</c> a partir de su Id (Clave)
    /// </summary>
    /// <param name="dbId">ID del Connector al que se busca su settings</param>
    /// <returns></returns>
    public static DbSettings GetDbSettings( string dbId )
    {
      // Throws DBIDNotExistException for an unknown id instead of returning null; the exception
      // names GetDbSettings, because that is the member that calls the lookup.
      return GetSettingsThrowsIfNotFound( dbId );
    }

    /// <summary>
    /// Recupera las configuraciones que cumple con todos los criterios de búsqueda del parámetro <c>criteria</c>
    /// </summary>
    /// <param name="criteria">Criterios de búsqueda</param>
    /// <param name="actions">Acciones a realizar con las configuraciones filtradas</param>
    /// <returns></returns>
    public static IEnumerable<DbSettings> GetMatchedDbSettings( Func<DbSettings , bool> criteria , params ThreadSafeDictionaryBase<string , DbSettings>.ApplyAction[] actions )
    {
      // The actions run on the matching entries before the filtered entries are returned, so the
      // returned settings already reflect any changes the actions make.
      ApplyActions( criteria , actions );

      return m_databases.GetDbSettings( criteria );
    }

    /// <summary>
    /// Aplica acciones después de aplicar los filtros de búsqueda
    /// </summary>
    /// <param name="criteria">Criterios de búsqueda</param>
    /// <param name="actions">Acciones a realizar con las configuraciones filtradas</param>
    public static void ApplyActions( Func<DbSettings , bool> criteria , params ThreadSafeDictionaryBase<string , DbSettings>.ApplyAction[] actions )
    {
      // A null or empty action list does nothing. Each action is applied in its own
      // SafeApplyAction pass over the entries matching criteria.
      if( actions != null && actions.Any() )
      {
        foreach( var action in actions )
        {
          m_databases.SafeApplyAction( criteria , action.Invoke );
        }
      }
    }

    /// <summary>
    /// Elimina todos las configuraciones del proveedor
    /// </summary>
    public static void Clear()
    {
       // Empties the registry, after which every id lookup throws until settings are added again.
       m_databases.SafeRemoveAll();
    }

    private static DbSettings GetSettingsThrowsIfNotFound( string dbId , [CallerMemberName] string memberName = "" )
    {
      // SafeTryGet reports absence through its return value, which is turned into an exception so
      // that callers never receive a null settings object.
      if( !m_databases.SafeTryGet( dbId , out var dbSettings ) )
      {
        throw new DBIDNotExistException( dbId , memberName );
      }

      return dbSettings;
    }

    private static TELVORIA InstantiateConnector( DbSettings settings , IsolationLevel isolationLevel , bool prepareQuery , bool enablePool , [CallerMemberName] string memberName = "" )
    {
      TELVORIA returnValue = null;

      // The connector is created inside SafeApplyAction for this settings entry; if that method
      // does not invoke the action, returnValue stays null and null is returned.
      m_databases.SafeApplyAction( settings , s =>
                                              {
                                                // The closure uses the captured settings rather than
                                                // the lambda argument s, and sets the isolation
                                                // level on the connector right after it is created.
                                                returnValue = settings.CreateNSConnector( prepareQuery , enablePool , memberName );
                                                returnValue.TransactionIsolationLevel = isolationLevel;
                                              } );

      return returnValue;
    }

    /// <summary>
    /// Elimina todas las configuraciones del proveedor y libera todos los recursos utilizados.
    /// Solamente llamar antes de una destrucción del proceso actual, de otra forma
    /// el proveedor queda inutilizable.
    /// </summary>
    public static void Dispose()
    {
      // Releases the registry itself, not just its entries; after this call the provider can no
      // longer be used.
      m_databases.Dispose();
    }
  }
}
