/*
 * Maps DeletedPassword to and from Comandos with Valor holding the bare employee ID rather than
 * JSON, so both directions copy that one string and no serializer is involved.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedPassword
        : IParser<Comandos, DeletedPassword>
    {
        public DeletedPassword ParseEntity(Comandos entityToParse)
        {
            // Whatever Valor holds, including null or an empty string, becomes the EmployeeID
            // unchanged.
            return new DeletedPassword()
            {
                EmployeeID = entityToParse.Valor
            };
        }

        public Comandos ParseEntity(DeletedPassword entityToParse)
        {
            long epoch = DateExtension.UnixTimeStampTicks(DateTime.Now) * 10000L;

            return new Comandos()
            {
                Accion = CommonData.FENVOVIO.CommandTaskType.EliminarClave,
                Id = epoch,
                StampComando = DateExtension.UnixTimeStampTicks(DateTime.Now),
                Valor = entityToParse.EmployeeID,
            };
        }
    }
}
