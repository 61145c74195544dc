using System.ComponentModel.DataAnnotations;

using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Paises
{
    /// <summary>
    /// Resultado OK de consulta de provincias de un país.
    /// </summary>
    [DataContract(Name = "PaisesDameListaDeProvinciasOkProvincia")]
    public class PaisesDameListaDeProvinciasOkProvincia
    {
        /// <summary>
        /// Código de la provincia.
        /// </summary>
        [Required()]
        public string? Provi_cod
        {
            // Although the property is marked Required, the constructor still accepts a null code,
            // and nothing in this class enforces the attribute.
            get;
            init;
        }
        /// <summary>
        /// Nombre de la provincia.
        /// </summary>
        public string? Nombre
        {
            get;
            init;
        }

        /// <summary>
        /// The constructor does no validation, so a null province code can still reach the
        /// response.
        /// </summary>
        public PaisesDameListaDeProvinciasOkProvincia(string? p_provi_cod, string? p_nombre)
        {
            Provi_cod = p_provi_cod;
            Nombre = p_nombre;
        }

        /// <summary>
        /// Convierte <see cref="Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDeProvincias.Provincia"/> en un <see cref="PaisesDameListaDeProvinciasOkProvincia"/>.
        /// </summary>
        /// <param name="p_valor"></param>
        public static PaisesDameListaDeProvinciasOkProvincia? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDeProvincias.Provincia? p_valor)
        {
            // Only the code and the name are carried over, and a null input gives null instead of
            // an empty object.
            return (p_valor != null) ? new PaisesDameListaDeProvinciasOkProvincia(p_valor.Provi_cod, p_valor.Nombre) : null;
        }
        /// <summary>
        /// Convierte <see cref="Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDeProvincias.Provincia"/> en un <see cref="PaisesDameListaDeProvinciasOkProvincia"/>.
        /// </summary>
        /// <param name="p_valor"></param>
        public static PaisesDameListaDeProvinciasOkProvincia? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameListaDeProvincias.Provincia? p_valor)
        {
            // This is an alias of AModeloDeRespuesta, so both names must keep behaving the same.
            return AModeloDeRespuesta(p_valor);
        }
    }
}
