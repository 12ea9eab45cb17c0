// Stand-in for SQL Server for this project's tests and example: speaks a part of TDS 7.4 over TCP on
// 127.0.0.1 and runs the statements on SQLite. It is not a SQL Server.
// Usage: dotnet run --project stubs/SqlServer -- [port (1433)] [script.sql ...]
using SqlServer;

var Servidor = new ServidorTds();
foreach (string Script in args.Skip(1))
{
    Servidor.EjecutarScript(File.ReadAllText(Script));
}
int Puerto = Servidor.Iniciar(args.Length > 0 ? int.Parse(args[0]) : 1433);
Console.WriteLine($"SqlServer stand-in listening on 127.0.0.1:{Puerto}");
Thread.Sleep(Timeout.Infinite);
