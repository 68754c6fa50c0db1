/*
 * Declares the callback signatures for a finger enrollment that succeeds or fails, and for a
 * device handler that finishes an asynchronous task and hands over its result item.
 */
using System.Security.Cryptography;
using Communication.DeviceClasses;
using NorreTra.Communication;
using CommonData.Communications.FunctionKeys;
using Shared.Exceptions;
using Utils;
using System.Diagnostics.CodeAnalysis;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;

namespace Communication.DeviceHandlers
{
   //  ● ● ●    Delegados      ● ● ●

   public delegate void OnEnrollFinger( string enrollNumber, int fingerIndex, string template );

   public delegate void OnEnrollFingerFailed( );

   /// <summary>
   /// Passes the finishing handler along with its result, so one callback can serve several
   /// devices.
   /// </summary>
   public delegate void AsyncProcessFinished( DeviceHandler device, TaskExecResultItem result );
}
