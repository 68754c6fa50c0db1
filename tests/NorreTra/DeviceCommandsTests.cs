/*
 * Tests which terminal codes a DeviceCommands accepts, and how Terminal.FindTerminal resolves a
 * code against a loaded list. A command built with a list of codes may be limited to those
 * terminals, depending on its order, and processing punches runs on no terminal at all.
 */
using System.Collections.Generic;
using Communication;
using NorreTra.Communication;
using Xunit;

namespace Tests.NorreTra
{
    /// <summary>
    /// The rules by which a command of the communication runs on a terminal (Communication.DeviceCommands)
    /// and a terminal is found among the loaded ones (Communication.Terminal).
    /// </summary>
    public class DeviceCommandsTests
    {
        [Fact]
        public void EmployeeLoadsRunOnlyOnTheListedTerminalsAndProcessingPunchesOnNone()
        {
            // The list limits the employee load to "01", but the download given the same list
            // still runs on "02". Only the download needs the punch manager.
            var listed = new DeviceCommands(Orders.LoadEmployeeData, null, new List<string> { "01" });
            var unlisted = new DeviceCommands(Orders.DeleteEmployeeData);
            var download = new DeviceCommands(Orders.DownloadChecks, null, new List<string> { "01" });
            var process = new DeviceCommands(Orders.ProcessPunches);

            Assert.True(listed.CanExecute("01"));
            Assert.False(listed.CanExecute("02"));
            Assert.True(unlisted.CanExecute("02"));
            Assert.True(download.CanExecute("02"));
            Assert.False(process.CanExecute("01"));
            Assert.True(download.RequiresPunchManager());
            Assert.False(listed.RequiresPunchManager());
        }

        [Fact]
        public void AnUnknownTerminalIsFoundEmptyAndATerminalWithoutAddressIsEmpty()
        {
            // Terminal "02" exists but has no Ip, and FindTerminal reports it as IsEmpty just like
            // the missing "03".
            var terminals = new List<Terminal>
            {
                new Terminal { Code = "01", Ip = "127.0.0.1" },
                new Terminal { Code = "02" }
            };

            Assert.False(Terminal.FindTerminal("01", terminals).IsEmpty);
            Assert.True(Terminal.FindTerminal("02", terminals).IsEmpty);
            Assert.True(Terminal.FindTerminal("03", terminals).IsEmpty);
        }
    }
}
