using System;
using System.Runtime.InteropServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace KNmLicesBD.Tests
{
    /// <summary>
    /// xUnit makes one StandIn for this class, hands it to each test through the constructor, and
    /// disposes it after the last test, which kills its process.
    /// </summary>
    public class KNmLicesTests : IClassFixture<StandIn>
    {
        readonly StandIn server;

        public KNmLicesTests(StandIn server)
        {
            this.server = server;
        }

        /// <summary>
        /// Returns a KNmLices already logged in as "ana" at address, and the caller disposes it.
        /// Taking the address lets a test log in through a Relay or its own StandIn instead of the
        /// shared server.
        /// </summary>
        static KNmLices LoggedIn(string address)
        {
            KNmLices lices = new KNmLices();
            lices.Set_Appserver(address, StandIn.Name);
            object dataOut;
            string error;
            Assert.Equal(0, lices.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
            return lices;
        }

        [Fact]
        public void ProgramLogin_LogsInRefusesAndReportsWhatFails()
        {
            using (KNmLices lices = new KNmLices())
            {
                lices.Set_Appserver(server.Address, StandIn.Name);
                object dataOut;
                string error;
                Assert.Equal(1, lices.ProgramLogin(new object[] { "" }, out dataOut, out error));
                Assert.Equal("ProgramLogin: the user is empty", error);
                Assert.Equal(0, lices.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
                Assert.Equal(new object[] { "ana" }, (object[])dataOut);
                // A bare string in place of an object[] is expected to throw a COMException.
                Assert.Throws<COMException>(() => lices.ProgramLogin("ana", out dataOut, out error));
            }
            using (KNmLices lices = new KNmLices())
            {
                // Nothing listens on loopback port 1, so the connection fails. The test expects
                // ProgramLogin to report this as result 0, dataOut 0 and an error naming the
                // address, not as an exception.
                lices.Set_Appserver("127.0.0.1:1", StandIn.Name);
                object dataOut;
                string error;
                Assert.Equal(0, lices.ProgramLogin(new object[] { "ana" }, out dataOut, out error));
                Assert.Equal(0, dataOut);
                Assert.Contains("127.0.0.1:1", error);
            }
        }

        [Fact]
        public void BuscarFechaServidor_AnswersTheServerClock()
        {
            using (KNmLices lices = LoggedIn(server.Address))
                Assert.InRange(lices.BuscarFechaServidor(), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        }

        [Fact]
        public void Generic_SendsDBNullAsOneEmptyString()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                object dataOut;
                Assert.Equal(1, lices.Generic(DBNull.Value, out dataOut));
                Assert.Equal(new object[] { "" }, (object[])dataOut);
            }
        }

        [Fact]
        public void EjecutarSQL_RunsAndTurnsAFaultIntoACOMException()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                object dataOut;
                string error;
                Assert.Equal(2, lices.EjecutarSQL(new object[] { "select * from empleados where id = :id", 7 }, out dataOut, out error));
                Assert.Equal(new object[] { "select * from empleados where id = :id", 7 }, (object[])dataOut);
                COMException fault = Assert.Throws<COMException>(() => lices.EjecutarSQL(new object[] { "" }, out dataOut, out error));
                Assert.Equal("EjecutarSQL: the statement is empty", fault.Message);
            }
            using (Relay relay = new Relay(server.Port))
            using (KNmLices lices = LoggedIn(relay.Address))
            {
                object dataOut;
                string error;
                // With DropAnswer set, the relay cuts the connection when the answer comes back.
                // The statement runs on the server, as its printed line shows, but the client gets
                // a COMException.
                relay.DropAnswer = true;
                Assert.Throws<COMException>(() => lices.EjecutarSQL(new object[] { "insert into ausencias values (:id)", 8 }, out dataOut, out error));
                Assert.True(server.Printed("EjecutarSQL {insert into ausencias values (:id), 8}"));
                // The relay clears DropAnswer once it has cut the connection. This call is
                // therefore expected to go through on the same KNmLices, giving 1 for its single
                // element.
                Assert.Equal(1, lices.EjecutarSQL(new object[] { "select 1" }, out dataOut, out error));
            }
        }

        [Fact]
        public void Processes_ForwardTheirData()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                object dataOut;
                string error;
                Assert.Equal(2, lices.Procesar(new object[] { "NOMINA", 1 }, out dataOut, out error));
                Assert.Equal(new object[] { "NOMINA", 1 }, (object[])dataOut);
                Assert.Equal(1, lices.Progreso(new object[] { "NOMINA" }, out dataOut, out error));
                Assert.Equal(new object[] { "NOMINA" }, (object[])dataOut);
                Assert.Equal(1, lices.BorrarSimulacion(new object[] { "SIM1" }, out dataOut, out error));
                Assert.Equal(new object[] { "SIM1" }, (object[])dataOut);
                Assert.Equal(3, lices.AsignarLotes(new object[] { "L1", "L2", "L3" }, out dataOut, out error));
                Assert.Equal(new object[] { "L1", "L2", "L3" }, (object[])dataOut);
                Assert.Equal("", error);
            }
        }

        [Fact]
        public void ExecRemoteFunction_SendsTheFunctionAndItsData()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                object dataOut;
                string error;
                Assert.Equal(2, lices.ExecRemoteFunction("Calcular", new object[] { 5 }, out dataOut, out error));
                Assert.Equal(new object[] { "Calcular", 5 }, (object[])dataOut);
            }
        }

        [Fact]
        public void BuscarPathProgramaArreglo_SendsTheProgramsAndTheUser()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                object dataOut;
                lices.BuscarPathProgramaArreglo(new object[] { "NM001" }, "p", "A", "ana", out dataOut);
                Assert.Equal(new object[] { "NM001", "p", "A", "ana" }, (object[])dataOut);
            }
        }

        [Fact]
        public void ActualizarSalidasAsignaEmpresaAndGenerarRMT_ReachTheServer()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                lices.ActualizarSalidas("NM001");
                // These calls return nothing useful, so the test checks the server's printed line
                // instead. Printed waits for it because the output is read as it arrives.
                Assert.True(server.Printed("ActualizarSalidas {NM001}"));
                lices.AsignaEmpresa(new object[] { "E01" });
                Assert.True(server.Printed("AsignaEmpresa {E01}"));
                Assert.Equal(2, lices.GenerarRMT(new object[] { "2026", "12" }));
            }
        }

        [Fact]
        public void ProviderCalls_ForwardToTheServer()
        {
            using (KNmLices lices = LoggedIn(server.Address))
            {
                Assert.Equal(StandIn.Name, lices.AS_GetProviderNames());
                object ownerData = null;
                Assert.Equal("Empleados", lices.AS_GetParams("Empleados", ref ownerData));

                int recsOut;
                object parameters = DBNull.Value;
                Assert.Equal("{}", lices.AS_GetRecords("Empleados", -1, out recsOut, 0, null, ref parameters, ref ownerData));
                Assert.Equal(1, recsOut);
                Assert.Equal("", parameters);
                // A null CommandText concatenates as nothing, which leaves the trailing space in
                // "Empleados ".
                Assert.Equal("Empleados ", ownerData);
                parameters = new object[] { 7, "ana" };
                Assert.Equal("{7, ana}", lices.AS_GetRecords("Empleados", -1, out recsOut, 0, "select", ref parameters, ref ownerData));
                Assert.Equal(2, recsOut);
                // A scalar 5 is expected to reach the server as the one-element array { 5 }.
                parameters = 5;
                Assert.Equal("{5}", lices.AS_GetRecords("Empleados", -1, out recsOut, 0, "select", ref parameters, ref ownerData));
                Assert.Equal("Empleados select", ownerData);

                Assert.Equal("{}", lices.AS_DataRequest("Empleados", DBNull.Value));
                Assert.Equal("{x, 1}", lices.AS_DataRequest("Empleados", new object[] { "x", 1 }));
                Assert.Equal("fila", lices.AS_RowRequest("Empleados", "fila", 3, ref ownerData));
                Assert.Equal(3, ownerData);

                int errorCount;
                byte[] delta = { 1, 2, 3 };
                Assert.Equal(delta, lices.AS_ApplyUpdates("Empleados", delta, 0, out errorCount, ref ownerData));
                Assert.Equal(0, errorCount);
                Assert.Equal(DBNull.Value, lices.AS_ApplyUpdates("Empleados", null, 0, out errorCount, ref ownerData));

                object executeParams = 1;
                lices.AS_Execute("Empleados", "update", ref executeParams, ref ownerData);
                Assert.Equal("Empleados update", ownerData);
            }
            using (Relay relay = new Relay(server.Port))
            using (KNmLices lices = LoggedIn(relay.Address))
            {
                int errorCount;
                object ownerData = null;
                relay.DropAnswer = true;
                Assert.Throws<COMException>(() => lices.AS_ApplyUpdates("Ausencias", new byte[] { 8 }, 0, out errorCount, ref ownerData));
                // Show prints the byte[] by its type name and the null OwnerData as an empty
                // string, which gives this line.
                Assert.True(server.Printed("AS_ApplyUpdates {Ausencias, System.Byte[], 0, }"));
            }
        }

        [Fact]
        public void AfterTheServerRestarts_AS_GetRecordsLogsInAgainAndRetries()
        {
            // This test runs its own StandIn, so stopping it leaves the shared server alone. Start
            // reuses the same port, so both sessions' address stays valid across the restart.
            using (StandIn own = new StandIn())
            using (KNmLices lices = LoggedIn(own.Address))
            {
                KNmLices other = LoggedIn(own.Address);
                own.Stop();
                // A call made while the process is down is expected to fail with a message
                // containing this text.
                COMException lost = Assert.Throws<COMException>(() => other.BuscarFechaServidor());
                Assert.Contains("El tiempo de inactividad ha sido superado", lost.Message);
                own.Start();
                int recsOut;
                object parameters = 5;
                object ownerData = null;
                Assert.Equal("{5}", lices.AS_GetRecords("Empleados", -1, out recsOut, 0, "select", ref parameters, ref ownerData));
            }
        }

        [Fact]
        public void Dispose_ClosesTheChannel()
        {
            KNmLices lices = LoggedIn(server.Address);
            lices.Dispose();
            COMException closed = Assert.Throws<COMException>(() => lices.BuscarFechaServidor());
            // A call after Dispose is expected to fail with a COMException whose message names
            // ObjectDisposedException.
            Assert.Contains("ObjectDisposedException", closed.Message);
        }
    }
}
