/*
 * Converts between Comandos records and DeletedEmployee values. The write side serializes the
 * whole DeletedEmployee to JSON under the EliminarUsuario action, and the read side passes Valor
 * straight to the DeletedEmployee constructor.
 */
using CommonData.EnterpriseRepository;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Shared.Common;
using System;

namespace Parsers.CommandToPushSDK
{
    public class CommandToPushSDKDeletedEmployee
        : IParser<Comandos, DeletedEmployee>
    {
        public DeletedEmployee ParseEntity(Comandos entityToParse)
        {
            return new DeletedEmployee(entityToParse.Valor);
        }

        public Comandos ParseEntity(DeletedEmployee entityToParse)
        {
            // Id is the current timestamp scaled by 10000, and only Accion, Id and Valor are
            // assigned below.
            long epoch = DateExtension.UnixTimeStampTicks(DateTime.Now) * 10000L;

            return new Comandos()
            {
                Accion = CommonData.FENVOVIO.CommandTaskType.EliminarUsuario,
                Id = epoch,
                Valor = JsonConvert.SerializeObject(entityToParse)
            };
        }
    }
}
