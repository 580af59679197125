// Does what the COM client does: points KNmLices at the application server, logs in, then calls it.
// Arguments: host:port, the service name, the user.
using System;
using KNmLicesBD;

static class Program
{
    /// <summary>
    /// Formats a value for the console and recurses into nested object arrays, so { 1, { 2, 3 } }
    /// prints as "{ 1, { 2, 3 } }". Anything that is not an object[] goes through Convert.ToString,
    /// so null prints as an empty string.
    /// </summary>
    static string Show(object value)
    {
        object[] array = value as object[];
        return array == null ? Convert.ToString(value) : "{ " + string.Join(", ", Array.ConvertAll(array, Show)) + " }";
    }

    static void Main(string[] args)
    {
        using (KNmLices lices = new KNmLices())
        {
            lices.Set_Appserver(args[0], args[1]);
            object dataOut;
            string error;
            // The user from args[2] goes in as a one-element array. The out values are printed
            // whatever the result code is.
            int login = lices.ProgramLogin(new object[] { args[2] }, out dataOut, out error);
            Console.WriteLine("ProgramLogin: " + login + " " + Show(dataOut) + " " + error);
            Console.WriteLine("BuscarFechaServidor: " + lices.BuscarFechaServidor());
            int count = lices.Generic(new object[] { "Generic", args[2] }, out dataOut);
            Console.WriteLine("Generic: " + count + " " + Show(dataOut));
            int recsOut;
            // ownerData is passed by ref and printed after the call, to show what came back in it.
            object parameters = new object[] { args[2], 1 };
            object ownerData = null;
            object records = lices.AS_GetRecords("Empleados", -1, out recsOut, 0, "select", ref parameters, ref ownerData);
            Console.WriteLine("AS_GetRecords: " + recsOut + " " + Show(records) + " " + ownerData);
        }
    }
}
