/*
 * Immutable response shape for one town of a province, built from the use case's
 * IPaisesDameListaDePoblacionesDeProvincia.Poblacion. The controller reaches AModeloDeRespuesta
 * through the ModeloDeRespuesta extension, and DeModeloDeCasoDeUso is a second entry point to the
 * same conversion.
 */
using System.ComponentModel.DataAnnotations;

using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Paises
{
    /// <summary>
    /// Resultado OK de consulta de poblaciones de una provincia de un País.
    /// </summary>
    [DataContract(Name = "PaisesDameListaDePoblacionesDeProvinciaOkPoblacion")]
    public class PaisesDameListaDePoblacionesDeProvinciaOkPoblacion
    {
        public string? Poblac_cod
        {
            get;
            init;
        }
        public string? Nombre
        {
            get;
            init;
        }
        public string? Cod_postal
        {
            get;
            init;
        }

        /// <summary>
        /// Values are stored as given, so null inputs stay null.
        /// </summary>
        public PaisesDameListaDePoblacionesDeProvinciaOkPoblacion(string? p_poblac_cod, string? p_nombre, string? p_cod_postal)
        {
            Poblac_cod = p_poblac_cod;
            Nombre = p_nombre;
            Cod_postal = p_cod_postal;
        }

        public static PaisesDameListaDePoblacionesDeProvinciaOkPoblacion? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDePoblacionesDeProvincia.Poblacion? p_valor)
        {
            // A null source yields null, not an object with empty fields, so a mapped list can
            // hold null entries.
            return (p_valor != null) ? new PaisesDameListaDePoblacionesDeProvinciaOkPoblacion(p_valor.Poblac_cod, p_valor.Nombre, p_valor.Cod_postal) : null;
        }
        public static PaisesDameListaDePoblacionesDeProvinciaOkPoblacion? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDePoblacionesDeProvincia.Poblacion? p_valor)
        {
            // Delegates so that both names share one conversion.
            return AModeloDeRespuesta(p_valor);
        }
    }
}
