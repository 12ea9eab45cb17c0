using System;
using System.Data;
using System.Data.SqlClient;

namespace CVLibreria
{
    public class CV : IDisposable
    {
        #region PROPIEDADES

        DataTable Data;
        bool HuboError = false;
        string Respuesta;

        string BaseDatos;
        string ServidorSQL;

        /// <summary>
        /// Holds whatever the last successful query method stored. It is null until one succeeds,
        /// and a failed call leaves the previous table in place.
        /// </summary>
        public DataTable DtResultados
        {
            get { return Data; }
        }

        string strConexion = "data source=@SERVIDORSQL;initial catalog=@BASEDATOS;persist security info=True;password=<SQL_PASSWORD>;user id=SqlAdmin;packet size=4096";

        private int _NumTransmision;
        public int NumTransmision
        {
            get
            {
                return _NumTransmision;
            }

            set
            {
                _NumTransmision = value;
            }
        }

        private DateTime _SiguienteFecha;
        public DateTime SiguienteFecha
        {
            get
            {
                return _SiguienteFecha;
            }

            set
            {
                _SiguienteFecha = value;
            }
        }

        /// <summary>
        /// Reads and writes the static ClsVariables.Configuracion, so all CV instances share one
        /// configuration.
        /// </summary>
        public ClsConfiguracionCV ConfiguracionCV
        {
            get
            {
                return ClsVariables.Configuracion;
            }

            set
            {
                ClsVariables.Configuracion = value;
            }
        }

        #endregion

        #region CLASES

        public class ClsConfiguracionCV
        {
            public string RutaXMLCV;
            public string DirBitacora;
            public string RutaCertificado;
            public string RutaKEY;
            public string PassKEY;
            public string RFC;
            public int NumES;
            public string ClavePemexEstacion;
            public string CodigoProducto;
            public string HorarioCentral;
            public string HorarioLocal;
            public string DireccionWSPemex;
            public string ClaveTransmisionPemex;
            public DateTime FechaTCVPemex;
            public int TransmitirSinImportarHora;
        }

        #endregion

        #region FUNCIONES PRINCIPALES

        /// <summary>
        /// Este método es usado para declarar los parámetros necesarios para establecer la conexión con la estación de servicio
        /// </summary>
        /// <param name="BaseDatos_">Nombre de la base de datos</param>
        /// <param name="ServidorSQL_">Dirección IP ó Nombre del servidor SQL</param>
        public CV(string BaseDatos_, string ServidorSQL_)
        {
            BaseDatos = BaseDatos_;
            ServidorSQL = ServidorSQL_;
            // Both placeholders must be replaced before the string is shared.
            // ClsVariables.strConexion is static, so constructing another CV with a different
            // server replaces the value for every instance.
            strConexion = strConexion.Replace("@SERVIDORSQL", ServidorSQL).Replace("@BASEDATOS", BaseDatos);
            ClsVariables.strConexion = strConexion;
        }

        /// <summary>
        /// Este método es usado para obtener los parámetros de configuración que se tienen que descargar de la tabla "TblConfiguracion" en la Base de Datos CVES de la Estación de Servicio, mismos que serán usados en las diferentes transacciones
        /// </summary>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool CovesConfiguracion()
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            // The shared configuration is replaced only on success. After a failed load, the
            // previous configuration stays in place.
            if (Objeto.CargarConfiguracionCV())
            {
                ClsVariables.Configuracion = Objeto.ConfiguracionCV;
                Hecho = true;
            }
            
            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para actualizar la versión del Prog21 en la Base de Datos CVES de la Estación de Servicio
        /// </summary>
        /// <param name="Version">Versión del Prog21 actualizada</param>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool CovesActualizaVersion(string Version)
        {
            bool Hecho = ActualizaConfiguracion("VersionProg21", Version);
            return Hecho;
        }

        public bool CovesSiguienteFecha(int NumControl)
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            // SiguienteFecha changes only when the lookup succeeds. After a failure it still holds
            // the last successful value.
            if (Objeto.CovesSiguienteFecha(NumControl))
            {
                SiguienteFecha = Objeto.SiguienteFecha;
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        public bool CovesEnviosPendientes()
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            // Data is replaced only on success, so a failed call keeps the previous result visible
            // in DtResultados.
            if (Objeto.CovesEnviosPendientes())
            {
                Data = Objeto.DtResultados;
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        public bool CovesReactivarConsultas()
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            // Data is replaced only on success, so a failed call keeps the previous result visible
            // in DtResultados.
            if (Objeto.CovesReactivarConsultas())
            {
                Data = Objeto.DtResultados;
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para actualizar la fecha inicial o final de los preparativos
        /// </summary>
        /// <param name="NumControl">Número de registro que se va actualizar en la tabla "TblControl" en la Base de Datos CVES de la Estación de Servicio</param>
        /// <param name="Fecha">Fecha que se necesita actualizar en la tabla "TblControl" en la Base de Datos CVES de la Estación de Servicio</param>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool CovesActualizaFecha(int NumControl, DateTime Fecha)
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            // The helper's result is returned as is. The object is disposed whether it succeeded
            // or not.
            Hecho = Objeto.CovesActualizaFecha(NumControl, Fecha);
            
            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para actualizar los parámetros de configuración almacenados en la Base de Datos "CVES" de la Estación de Servicio
        /// </summary>
        /// <param name="Configuracion">Estructura con los parámetros de configuración que se van actualizar en la tabla "TblConfiguracion" en la Base de Datos CVES de la Estación de Servicio</param>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool ActualizarConfiguracion(ClsConfiguracionCV Configuracion)
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            if (Objeto.ActualizaConfiguracion(Configuracion))
            {
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para actualizar una variable de configuración en la Base de Datos "CVES" de la Estación de Servicio
        /// </summary>
        /// <param name="Variable">Variable de texto que se usa para actualizar la columna "Variable" en la tabla "TblConfiguracion" de la Base de Datos CVES de la Estación de Servicio</param>
        /// <param name="Valor">Variable de texto que se usa para actualizar la columna "Valor" en la tabla "TblConfiguracion" de la Base de Datos CVES de la Estación de Servicio</param>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool ActualizaConfiguracion(string Variable, string Valor)
        {
            bool Hecho = false;
            ClsEstacion Objeto = new ClsEstacion();

            if (Objeto.ActualizaConfiguracion(Variable, Valor))
            {
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para realizar los preparativos necesarios para poder realizar las transacciones de información
        /// </summary>
        /// <param name="FechaInicio">Fecha anterior de la fecha de consulta, en formato "DateTime"</param>
        /// <param name="FechaFin">Fecha posterior de la fecha de consulta, en formato "DateTime"</param>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool CovesPrep(DateTime FechaInicio, DateTime FechaFin)
        {
            bool Hecho = false;
            bool HuboError = false;
            DateTime _FechaInicio;
            DateTime _FechaFin;
            ClsVxc Objeto = new ClsVxc();

            if (Objeto.VerificarTCVX())
            {
                // Assumes VerificarTCVX returns at least one row. Only an "Activo" value of
                // exactly "1" runs the preparation; any other value only logs "N_A".
                if (Objeto.DtResultados.Rows[0]["Activo"].ToString() == "1")
                {
                    if (Objeto.vxcprep(FechaInicio, FechaFin))
                    {
                        Hecho = true;
                        // Sorting by fecha is required because consecutive rows of the view are
                        // read as interval boundaries below.
                        Objeto.DtResultados.DefaultView.Sort = "fecha";
                        DataView View = Objeto.DtResultados.DefaultView;
                        if (View.Count > 0)
                        {
                            int i = 0;
                            // Edo is declared outside the loop. When a row's "edo" does not parse
                            // as an integer, the value from the previous row is kept, or 0 on the
                            // first row.
                            int Edo = 0;
                            do
                            {
                                // ttcvx is fetched again for every row. If tcvxGet or vxprep
                                // fails, the row is skipped with no log line, i still advances
                                // and the method reports failure.
                                if (Objeto.tcvxGet())
                                {
                                    #region REMANENTES

                                    // Each sorted row opens a sub-interval; the first is clamped
                                    // so it never starts before FechaInicio. Example: range 1 Jan
                                    // 00:00 to 2 Jan 00:00 with rows at 31 Dec 22:00 and 1 Jan
                                    // 12:00 gives the intervals 1 Jan 00:00–12:00 and 1 Jan
                                    // 12:00–2 Jan 00:00.
                                    if (FechaInicio > DateTime.Parse(View[i]["fecha"].ToString()))
                                        _FechaInicio = FechaInicio;
                                    else
                                        _FechaInicio = DateTime.Parse(View[i]["fecha"].ToString());

                                    // An interval ends where the next row starts, so the intervals
                                    // are contiguous. The last one ends at FechaFin.
                                    if (View.Count > i + 1)
                                        _FechaFin = DateTime.Parse(View[i + 1]["fecha"].ToString());
                                    else
                                        _FechaFin = FechaFin;
                                    #endregion

                                    if (Objeto.vxprep(ClsVariables.Configuracion.NumES, _FechaInicio, _FechaFin))
                                    {
                                        string Log = "";
                                        HuboError = false;
                                        #region GASOLINAS
                                        // j runs 1 to 3 and selects the pairs xm/remm, xp/remp and
                                        // xd/remd. The same j goes to vx and tcvxUpdate, so the
                                        // case order must match the product index those calls
                                        // expect.
                                        for (int j = 1; j <= 3; j++)
                                        {
                                            float X = 0;
                                            float Rem = 0;

                                            switch (j)
                                            {
                                                case 1:
                                                    X = Objeto.ttcvx.xm;
                                                    Rem = Objeto.ttcvx.remm;
                                                    break;
                                                case 2:
                                                    X = Objeto.ttcvx.xp;
                                                    Rem = Objeto.ttcvx.remp;
                                                    break;
                                                case 3:
                                                    X = Objeto.ttcvx.xd;
                                                    Rem = Objeto.ttcvx.remd;
                                                    break;
                                            }

                                            int MyInt;
                                            if (int.TryParse(View[i]["edo"].ToString(), out MyInt))
                                                Edo = MyInt;
                                            // With Edo 0, X is sent as zero for this product, but
                                            // Rem is still passed unchanged.
                                            if (Edo == 0)
                                                X = 0;

                                            if (Objeto.vx(ClsVariables.Configuracion.NumES, _FechaInicio, _FechaFin, j, X, Rem))
                                            {
                                                // The remainder is written back only when vx returns
                                                // at least one row. A successful call with no rows
                                                // leaves tcvx untouched and adds nothing to Log.
                                                if (Objeto.DtResultados.Rows.Count > 0)
                                                {
                                                    // Every entry is prefixed with a comma. Results "A"
                                                    // and "B" followed by one failure give ",A,B,0".
                                                    Log = string.Format("{0},{1}", Log, Objeto.DtResultados.Rows[0]["Resultado"].ToString());
                                                    // float.Parse throws on an empty or non-numeric
                                                    // remx, and nothing in this method catches it.
                                                    Rem = float.Parse(Objeto.DtResultados.Rows[0]["remx"].ToString());
                                                    Objeto.tcvxUpdate(j, Rem);
                                                }
                                            }
                                            else
                                            {
                                                Log = string.Format("{0},0", Log);
                                                HuboError = true;
                                                Hecho = false;
                                            }
                                        }
                                        // HuboError is reset for each interval, so only an interval
                                        // where a vx call failed carries the "Vx Err:" prefix.
                                        if (HuboError)
                                            Log = string.Format("Vx Err: {0}", Log);
                                        else
                                            Log = string.Format("......{0}", Log);
                                        ClsVariables.GuardaLog(Log);
                                        #endregion
                                    }
                                    else
                                        Hecho = false;
                                }
                                else
                                    Hecho = false;
                                i++;
                            } while (i < View.Count);
                        }
                    }
                }
                else
                {
                    // When the control is inactive, only "N_A" is logged and the method reports
                    // success.
                    ClsVariables.GuardaLog("N_A");
                    Hecho = true;
                }
            }

            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para obtener el número de la transmisión generado al crear la cabecera correspondiente
        /// </summary>
        /// <param name="FechaInicio">Fecha de inicio de la consulta en formato "DateTime"</param>
        /// <param name="FechaFin">Fecha de fin de la consulta en formato "DateTime"</param>
        /// <param name="EsRetransmision">1-La transmisión es una retransmisión, de lo contrario 0</param>
        public bool CovesTransmisiones(DateTime FechaInicio, DateTime FechaFin, int EsRetransmision)
        {
            bool Hecho = false;
            ClsTransmisiones Objeto = new ClsTransmisiones();

            // NumTransmision is set only when the header is created. CovesXML takes its number as
            // a parameter rather than reading this property.
            if (Objeto.CovesTransmisiones(FechaInicio, FechaFin, EsRetransmision))
            {
                NumTransmision = Objeto.NumTransmision;
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        public bool CovesTransmisionesGET(int NumTransmision, int EstatusEnvio)
        {
            bool Hecho = false;
            ClsTransmisiones Objeto = new ClsTransmisiones();

            if (Objeto.CovesTransmisionesGet(NumTransmision, EstatusEnvio))
            {
                Data = Objeto.DtResultados;
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// The "-1" defaults are passed on unchanged to ClsTransmisiones.
        /// </summary>
        public bool CovesTransmisionesUpdate(DateTime FechaFin, int EstatusEnvio, string FechaEnvio = "-1", string FechaVerificacionEnvio = "-1", string RespuestaPEMEX = "-1")
        {
            bool Hecho = false;
            ClsTransmisiones Objeto = new ClsTransmisiones();

            if (Objeto.CovesTransmisionesUpdate(FechaFin, EstatusEnvio, FechaEnvio, FechaVerificacionEnvio, RespuestaPEMEX))
            {
                Hecho = true;
            }

            Objeto.Dispose();
            return Hecho;
        }

        /// <summary>
        /// Este método es usado para crear el archivo XML correspondiente a cada envío
        /// </summary>
        /// <param name="NumTransmision">Número de transmisión obtenido en el método "ClsTransmisiones"</param>
        /// <returns>Regresa TRUE en caso de ejecutarse el método de forma correcta, de lo contrario regresa FALSE</returns>
        public bool CovesXML(int NumTransmision)
        {
            // Each stage runs only if the previous one succeeded. The first failing stage sets
            // Hecho to false and names itself in Respuesta, and the later stages are not
            // attempted.
            bool Hecho = true;
            ControlesVolumetricos Obj = new ControlesVolumetricos();
            ClsTransmisiones Objeto = new ClsTransmisiones();

            if (Objeto.CovesTransmisionesGet(NumTransmision, -1))
            {
                // The cut-off date taken from the transmission header is reused below to advance
                // control record 12.
                Obj.fechaYHoraCorte = Objeto.ControlVolumetrico.fechaYHoraCorte;

                ClsDispensarios ObjetoD = new ClsDispensarios();
                if (ObjetoD.CovesDispensariosGet(NumTransmision))
                {
                    Obj.DIS = ObjetoD.Dispensarios;

                    ClsTanques ObjetoQ = new ClsTanques();
                    if (ObjetoQ.CovesTanquesGet(NumTransmision))
                    {
                        Obj.TQS = ObjetoQ.Tanques;

                        ClsVentas ObjetoV = new ClsVentas();
                        if (ObjetoV.CovesVentasCabecerasGet(NumTransmision))
                        {
                            Obj.VTA = new ControlesVolumetricosVTA();
                            Obj.VTA.VTACabecera = ObjetoV.VentasCabecera;

                            if (ObjetoV.CovesVentasDetallesGet(NumTransmision))
                            {
                                Obj.VTA.VTADetalle = ObjetoV.VentasDetalle;
                                // The totals are taken from the array lengths, so the getter must
                                // have left a non-null array whenever it returned true.
                                Obj.VTA.numTotalRegistrosDetalle = Obj.VTA.VTADetalle.Length;

                                ClsRecepciones ObjetoR = new ClsRecepciones();
                                if (ObjetoR.CovesRecepcionesCabecerasGet(NumTransmision))
                                {
                                    Obj.REC = new ControlesVolumetricosREC();
                                    Obj.REC.RECCabecera = ObjetoR.RecepcionesCabecera;

                                    if (ObjetoR.CovesRecepcionesRecepcionesGet(NumTransmision))
                                    {
                                        Obj.REC.RECDetalle = ObjetoR.RecepcionesRecepciones;
                                        Obj.REC.totalRecepciones = Obj.REC.RECDetalle.Length;

                                        if (ObjetoR.CovesRecepcionesDocumentosGet(NumTransmision))
                                        {
                                            Obj.REC.RECDocumentos = ObjetoR.RecepcionesDocumentos;
                                            Obj.REC.totalDocumentos = Obj.REC.RECDocumentos.Length;

                                            ClsExistencias ObjetoE = new ClsExistencias();
                                            if (ObjetoE.CovesExistenciasGet(NumTransmision))
                                            {
                                                Obj.EXI = ObjetoE.Existencias;

                                                // File.Exists also returns false for a null or empty
                                                // path, or for a file the process cannot read.
                                                if (System.IO.File.Exists(ClsVariables.Configuracion.RutaCertificado))
                                                {
                                                    ClsXML ObjXML = new ClsXML();
                                                    // The certificate number and the certificate are
                                                    // both read from the same configured file.
                                                    Obj.noCertificado = ClsVariables.noCertificado(ClsVariables.Configuracion.RutaCertificado);
                                                    Obj.certificado = ClsVariables.Certificado(ClsVariables.Configuracion.RutaCertificado);

                                                    Obj.claveClientePEMEX = ClsVariables.Configuracion.ClavePemexEstacion;
                                                    // NumES is left-padded with zeros to five digits and
                                                    // prefixed with "E": 42 becomes "E00042". PadLeft
                                                    // never truncates, so 123456 becomes "E123456".
                                                    Obj.claveEstacionServicio = string.Format("E{0}", ClsVariables.Configuracion.NumES.ToString().PadLeft(5, '0'));
                                                    Obj.rfc = ClsVariables.Configuracion.RFC;
                                                    Obj.rfcProveedorSw = "XAXX010101000";

                                                    // Every field of Obj is filled before
                                                    // CargarCadenaOriginal receives it. The only field
                                                    // set afterwards is sello, which comes from the
                                                    // signature.
                                                    if (ObjXML.CargarCadenaOriginal(Obj))
                                                    {
                                                        if (ObjXML.FirmarCadenaOriginal(ObjXML.CadenaOriginal, ClsVariables.Configuracion.RutaKEY, ClsVariables.Configuracion.PassKEY))
                                                        {
                                                            Obj.sello = ObjXML.Sello;

                                                            if (ObjXML.CrearArchivoXML(Obj))
                                                            {
                                                                // Control record 12 is advanced only when
                                                                // EstatusEnvio is below 10. Otherwise the XML is
                                                                // still created, but the date is left unchanged.
                                                                if (Objeto.EstatusEnvio < 10)
                                                                {
                                                                    ClsEstacion ObjetoM = new ClsEstacion();
                                                                    if (ObjetoM.CovesActualizaFecha(12, Obj.fechaYHoraCorte))
                                                                    {
                                                                    }
                                                                    else
                                                                    {
                                                                        Hecho = false;
                                                                        HuboError = true;
                                                                        Respuesta = "Error en CovesXML_CovesActualizaFecha";
                                                                    }
                                                                    
                                                                    ObjetoM.Dispose();
                                                                }
                                                            }
                                                            else
                                                            {
                                                                Hecho = false;
                                                                HuboError = true;
                                                                Respuesta = "Error en CovesXML_CrearArchivoXML";
                                                            }
                                                        }
                                                        else
                                                        {
                                                            Hecho = false;
                                                            HuboError = true;
                                                            Respuesta = "Error en CovesXML_FirmarCadenaOriginal";
                                                        }
                                                    }
                                                    else
                                                    {
                                                        Hecho = false;
                                                        HuboError = true;
                                                        Respuesta = "Error en CovesXML_CargarCadenaOriginal";
                                                    }

                                                    ObjXML.Dispose();
                                                }
                                                else
                                                {
                                                    Hecho = false;
                                                    HuboError = true;
                                                    Respuesta = "Error en CovesXML_NoSeEncontroArchivoCertificado";
                                                }
                                            }
                                            else
                                            {
                                                Hecho = false;
                                                HuboError = true;
                                                Respuesta = "Error en CovexXML_ClsExistencias";
                                            }
                                            ObjetoE.Dispose();
                                        }
                                        else
                                        {
                                            Hecho = false;
                                            HuboError = true;
                                            Respuesta = "Error en CovexXML_ClsRecepcionesDocumentos";
                                        }
                                    }
                                    else
                                    {
                                        Hecho = false;
                                        HuboError = true;
                                        Respuesta = "Error en CovexXML_ClsRecepcionesRecepciones";
                                    }
                                }
                                else
                                {
                                    Hecho = false;
                                    HuboError = true;
                                    Respuesta = "Error en CovexXML_ClsRecepcionesCabeceras";
                                }
                                ObjetoR.Dispose();
                            }
                            else
                            {
                                Hecho = false;
                                HuboError = true;
                                Respuesta = "Error en CovexXML_ClsVentasDetalles";
                            }
                        }
                        else
                        {
                            Hecho = false;
                            HuboError = true;
                            Respuesta = "Error en CovexXML_ClsVentasCabeceras";
                        }
                        ObjetoV.Dispose();
                    }
                    else
                    {
                        Hecho = false;
                        HuboError = true;
                        Respuesta = "Error en CovexXML_ClsTanques";
                    }
                    ObjetoQ.Dispose();
                }
                else
                {
                    Hecho = false;
                    HuboError = true;
                    Respuesta = "Error en CovexXML_ClsDispensarios";
                }
                ObjetoD.Dispose();
            }
            else
            {
                Hecho = false;
                HuboError = true;
                Respuesta = "Error en CovexXML_ClsTransmisiones";
            }
            Objeto.Dispose();

            return Hecho;
        }

        #endregion

        #region RECURSOS NO ADMINISTRADOS

        // Para detectar llamadas redundantes

        private bool disposedValue = false;

        // Este código se agrega para implementar correctamente el patrón descartable.
        protected virtual void Dispose(bool disposing)
        {
            // CV holds no disposable members, because every helper is created and disposed inside
            // a single method. This only marks the object as disposed.
            if (!disposedValue)
            {
                if (disposing)
                {
                }

                disposedValue = true;
            }
        }

        // Este código se agrega para implementar correctamente el patrón descartable.
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

    }
}
