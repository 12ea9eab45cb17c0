/*
 * These tests exercise the CV object of a new Estacion in each test: loading and saving
 * configuration, recording the program version, storing and reading control dates, and moving
 * transmissions through their states. Every check goes through CV's Coves methods, except that the
 * version is read directly with SQL. Each Estacion is disposed when its test ends.
 */
using System;
using System.Data;
using System.Linq;
using Xunit;

namespace CVLibreria.Tests
{
    /// <summary>
    /// Configuración, versión, fechas de control y transmisiones, a través de CV.
    /// </summary>
    public class EstacionTests
    {
        [Fact]
        public void Configuracion_SeCargaYSeGuardaCompletaYPorVariable()
        {
            using (Estacion Es = new Estacion())
            {
                // These first asserts check the sample configuration as loaded, including RutaKEY,
                // which starts out null.
                Assert.True(Es.Cv.CovesConfiguracion());
                CV.ClsConfiguracionCV Conf = Es.Cv.ConfiguracionCV;
                Assert.Equal("AAA010101AAA", Conf.RFC);
                Assert.Equal(123, Conf.NumES);
                Assert.Equal("0000012345", Conf.ClavePemexEstacion);
                Assert.Null(Conf.RutaKEY);

                Conf.RutaKEY = "/llaves/estacion.key";
                Conf.FechaTCVPemex = new DateTime(2026, 11, 30, 6, 30, 0);
                Conf.TransmitirSinImportarHora = 1;
                // The whole object is saved first. After that, single variables are updated by
                // name, and an unknown variable name makes the update return false.
                Assert.True(Es.Cv.ActualizarConfiguracion(Conf));
                Assert.True(Es.Cv.ActualizaConfiguracion("HorarioLocal", "GMT-6"));
                Assert.False(Es.Cv.ActualizaConfiguracion("NoExiste", "x"));

                // Clearing the object means the asserts below can only pass if CovesConfiguracion
                // fills it again with the saved values.
                Es.Cv.ConfiguracionCV = null;
                Assert.True(Es.Cv.CovesConfiguracion());
                Conf = Es.Cv.ConfiguracionCV;
                Assert.Equal("/llaves/estacion.key", Conf.RutaKEY);
                Assert.Equal(new DateTime(2026, 11, 30, 6, 30, 0), Conf.FechaTCVPemex);
                Assert.Equal(1, Conf.TransmitirSinImportarHora);
                Assert.Equal(123, Conf.NumES);
                Assert.Equal("GMT-6", Conf.HorarioLocal);
            }
        }

        [Fact]
        public void Version_SeGuardaEnVersionProg21()
        {
            using (Estacion Es = new Estacion())
            {
                Assert.True(Es.Cv.CovesActualizaVersion("2.1.7"));
                Assert.Equal("2.1.7", Es.Valor("SELECT Valor FROM TblConfiguracion WHERE Variable = 'VersionProg21'"));
            }
        }

        [Fact]
        public void FechaDeControl_SeGuardaYSeLee()
        {
            using (Estacion Es = new Estacion())
            {
                DateTime Fecha = new DateTime(2026, 12, 1, 23, 0, 0);
                // Control 12 has no date until one is stored. Control 99 fails both to store and
                // to read, and SiguienteFecha keeps the date read last.
                Assert.False(Es.Cv.CovesSiguienteFecha(12));
                Assert.True(Es.Cv.CovesActualizaFecha(12, Fecha));
                Assert.True(Es.Cv.CovesSiguienteFecha(12));
                Assert.Equal(Fecha, Es.Cv.SiguienteFecha);

                Assert.False(Es.Cv.CovesActualizaFecha(99, Fecha));
                Assert.False(Es.Cv.CovesSiguienteFecha(99));
                Assert.Equal(Fecha, Es.Cv.SiguienteFecha);
            }
        }

        [Fact]
        public void Transmision_SeCreaLeeYActualizaHastaVerificarse()
        {
            using (Estacion Es = new Estacion())
            {
                DateTime Inicio = new DateTime(2026, 12, 1);
                DateTime Fin = Inicio.AddDays(1);
                // Two transmissions are created, for the previous day and for Inicio. The second
                // one receives number 2, which Num holds.
                Assert.True(Es.Cv.CovesTransmisiones(Inicio.AddDays(-1), Inicio, 0));
                Assert.True(Es.Cv.CovesTransmisiones(Inicio, Fin, 0));
                int Num = Es.Cv.NumTransmision;
                Assert.Equal(2, Num);

                // The second argument selects the state to look for. The new transmission matches
                // -1 and 0 but not 1, and an unknown number fails.
                Assert.True(Es.Cv.CovesTransmisionesGET(Num, -1));
                Assert.Equal(Fin, Convert.ToDateTime(Es.Cv.DtResultados.Rows[0]["FechaFin"]));
                Assert.True(Es.Cv.CovesTransmisionesGET(Num, 0));
                Assert.False(Es.Cv.CovesTransmisionesGET(Num, 1));
                Assert.False(Es.Cv.CovesTransmisionesGET(99, -1));

                Assert.True(Es.Cv.CovesEnviosPendientes());
                Assert.Equal(new[] { 1, 2 }, Numeros(Es.Cv.DtResultados));

                // The transmission is located by its end date Fin. Setting state 1 with a send
                // date removes it from the pending list and makes it appear in
                // CovesReactivarConsultas.
                Assert.True(Es.Cv.CovesTransmisionesUpdate(Fin, 1, "2026-12-02 01:00:00"));
                Assert.True(Es.Cv.CovesTransmisionesGET(Num, 1));
                Assert.True(Es.Cv.CovesEnviosPendientes());
                Assert.Equal(new[] { 1 }, Numeros(Es.Cv.DtResultados));
                Assert.True(Es.Cv.CovesReactivarConsultas());
                Assert.Equal(new[] { 2 }, Numeros(Es.Cv.DtResultados));

                // Passing "-1" as the send date leaves the earlier send date in place, as the
                // asserts on FechaEnvio below expect.
                Assert.True(Es.Cv.CovesTransmisionesUpdate(Fin, 2, "-1", "2026-12-02 02:00:00", "Aceptado"));
                Assert.True(Es.Cv.CovesTransmisionesGET(Num, 2));
                DataRow Fila = Es.Cv.DtResultados.Rows[0];
                Assert.Equal("2026-12-02 01:00:00", Fila["FechaEnvio"]);
                Assert.Equal("Aceptado", Fila["RespuestaPEMEX"]);
                Assert.True(Es.Cv.CovesReactivarConsultas());
                Assert.Empty(Numeros(Es.Cv.DtResultados));
                Assert.True(Es.Cv.CovesEnviosPendientes());
                Assert.Equal(new[] { 1 }, Numeros(Es.Cv.DtResultados));

                // No transmission ends on that date, so the update returns false.
                Assert.False(Es.Cv.CovesTransmisionesUpdate(Fin.AddDays(5), 1));
            }
        }

        [Fact]
        public void Preparativos_SinProcedimientosRegresaFalse()
        {
            using (Estacion Es = new Estacion())
            {
                // El sustituto no tiene los procedimientos de la estación: VerificarTCVX falla.
                Assert.True(Es.Cv.CovesConfiguracion());
                Assert.False(Es.Cv.CovesPrep(new DateTime(2026, 12, 1), new DateTime(2026, 12, 2)));
            }
        }

        /// <summary>
        /// Numeros returns NumTransmision for each row of the table in row order, so the
        /// comparisons above also check the order of the rows.
        /// </summary>
        static int[] Numeros(DataTable Dt)
        {
            return Dt.Rows.Cast<DataRow>().Select(Fila => Convert.ToInt32(Fila["NumTransmision"])).ToArray();
        }
    }
}
