/*
 * Round-trips entities through the parsers that build Comandos records for push terminals and read
 * them back, and through the parsers that turn an operation into a stored TerminalesOperaciones.
 * Each test builds an entity, parses it into a command, and parses the command back, checking the
 * action type and the fields that survive.
 */
using System;
using CommonData;
using CommonData.EnterpriseRepository;
using CommonData.FENVOVIO;
using CommonData.PushSDK;
using Newtonsoft.Json;
using Parsers.CommandToEnterpriseRepository;
using Parsers.CommandToPushSDK;
using Xunit;

namespace Tests.Parsers
{
    /// <summary>
    /// Stored commands (Comandos) to and from the push terminals' commands and the repository's
    /// records.
    /// </summary>
    public class CommandParsersTests
    {
        [Fact]
        public void AnOperationGoesOutAsACommandAndIsStoredAsATerminalOperationOfTheSameMoment()
        {
            var operation = new Operation { AdminId = "1", OpType = OperationType.EnrollCard, Date = new DateTime(2026, 3, 2, 14, 30, 15), Field1 = "5", Stamp = 123456 };

            Comandos command = new CommandToPushSDKOPeration().ParseEntity(operation);
            Assert.Equal(CommandTaskType.Operation, command.Accion);
            Assert.Equal(123456, command.StampComando);

            // The stored record splits the moment into Fecha as yyyyMMdd and Hora as HHmmss, so
            // 14:30:15 becomes "143015", and it holds "###" as IdTerminal. Parsing the operation
            // directly gives an equal record.
            TerminalesOperaciones stored = new CommandToOperationParser().ParseEntity(command);
            Assert.Equal("20260302", stored.Fecha);
            Assert.Equal("143015", stored.Hora);
            Assert.Equal("###", stored.IdTerminal);
            Assert.Equal((int)OperationType.EnrollCard, stored.TipoOperacion);
            Assert.Equal("5", stored.Valor1);
            Assert.Equal(stored, new OperationToTerminalesOperacionesParser().ParseEntity(operation));

            // Reading the record back through ISDKParseable rebuilds the full date and the
            // operation type from those strings.
            Operation readBack = ((ISDKParseable<Operation>)stored).ParseEntity();
            Assert.Equal(operation.Date, readBack.Date);
            Assert.Equal(OperationType.EnrollCard, readBack.OpType);
        }

        [Fact]
        public void AnEventCommandIsStampedNowAndReadsBackTheEvent()
        {
            // The window is one second on either side of the call, because LocalStampComando is
            // taken from the clock when the command is built.
            var before = DateTime.Now.AddSeconds(-1);

            Comandos command = new CommandToPushSDKEvent().ParseEntity(new Event { Code = "12", Description = "Lunch" });

            Assert.Equal(CommandTaskType.SaveEvent, command.Accion);
            Assert.InRange(command.LocalStampComando.Value, before, DateTime.Now.AddSeconds(1));
            Event readBack = new CommandToPushSDKEvent().ParseEntity(command);
            Assert.Equal("12", readBack.Code);
            Assert.Equal("Lunch", readBack.Description);
        }

        [Fact]
        public void ADeletedCardCommandReadsBackTheSameCard()
        {
            var parser = new CommandToPushSDKDeletedCard();

            Comandos command = parser.ParseEntity(new DeletedCard("000000042", "SN01", "127.0.0.1"));
            DeletedCard readBack = parser.ParseEntity(command);

            Assert.Equal(CommandTaskType.DeleteCard, command.Accion);
            Assert.Equal("000000042", readBack.EmployeeID);
            Assert.Equal("SN01", readBack.DeviceSN);
            Assert.Equal("127.0.0.1", readBack.DeviceIP);
        }

        [Fact]
        public void ADeletedPasswordCommandHoldsOnlyTheEmployeeId()
        {
            var parser = new CommandToPushSDKDeletedPassword();

            // Valor carries the bare employee ID, and parsing the command back takes the ID from
            // there.
            Comandos command = parser.ParseEntity(new DeletedPassword { EmployeeID = "000000042" });

            Assert.Equal(CommandTaskType.DeletePassword, command.Accion);
            Assert.Equal("000000042", command.Valor);
            Assert.Equal("000000042", parser.ParseEntity(command).EmployeeID);
        }

        [Fact]
        public void ACommandWhoseValueIsNoJsonObjectIsRefused()
        {
            // The card parser reads Valor as JSON, so a bare ID makes it throw a
            // JsonReaderException or a subtype instead of returning a card.
            var command = new Comandos { Accion = CommandTaskType.SaveCard, Valor = "000000042" };

            Assert.ThrowsAny<JsonReaderException>(() => new CommandToCardParser().ParseEntity(command));
        }
    }
}
