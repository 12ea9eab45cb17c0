// Ejemplo: la parte del programa de la Estación de Servicio que usa CVLibreria para crear el XML de un día.
// dotnet run --project examples/Ejemplo -- <servidor> <base de datos> <archivo .cer> <archivo .key> <contraseña .key> <archivo XML>
using System;
using System.Data;
using CVLibreria;

if (args.Length < 6)
{
    Console.WriteLine("Uso: Ejemplo <servidor> <base de datos> <archivo .cer> <archivo .key> <contraseña .key> <archivo XML>");
    return 1;
}

using (CV Cv = new CV(args[1], args[0]))
{
    if (!Cv.CovesConfiguracion())
    {
        Console.WriteLine("No se pudo leer la configuración de la base de datos.");
        return 1;
    }

    CV.ClsConfiguracionCV Configuracion = Cv.ConfiguracionCV;
    Configuracion.RutaCertificado = args[2];
    Configuracion.RutaKEY = args[3];
    Configuracion.PassKEY = args[4];
    Configuracion.RutaXMLCV = args[5];
    Cv.ActualizarConfiguracion(Configuracion);

    // El día de los datos de ejemplo (stubs/SqlServer/Estacion.sql).
    DateTime Dia = new DateTime(2026, 12, 1);
    if (!Cv.CovesTransmisiones(Dia, Dia.AddDays(1), 0))
    {
        Console.WriteLine("No se pudo crear la transmisión.");
        return 1;
    }

    bool Hecho = Cv.CovesXML(Cv.NumTransmision);
    Console.WriteLine("Transmisión: {0}", Cv.NumTransmision);
    Console.WriteLine("CovesXML: {0}", Hecho);
    Console.WriteLine("XML: {0}", Configuracion.RutaXMLCV);

    if (Cv.CovesEnviosPendientes())
    {
        foreach (DataRow Fila in Cv.DtResultados.Rows)
            Console.WriteLine("Pendiente: {0} {1} a {2}", Fila["NumTransmision"], Fila["FechaInicio"], Fila["FechaFin"]);
    }
    return Hecho ? 0 : 1;
}
