/*
 * Immutable response shape for one country, copied field by field from IPaisesDameLista.Pais.
 * AModeloDeRespuesta does the copy, and DeModeloDeCasoDeUso forwards to it.
 */
using System.ComponentModel.DataAnnotations;

using System.Runtime.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Paises
{
    /// <summary>
    /// Resultado OK de consulta de países.
    /// </summary>
    [DataContract(Name = "PaisesDameListaOkPais")]
    public class PaisesDameListaOkPais
    {
        public string? Paises_cod
        {
            get;
            init;
        }
        public string? Paises_nom
        {
            get;
            init;
        }

        /// <summary>
        /// Both values may be null and are stored unchanged; after construction they can be set
        /// again only in an object initializer.
        /// </summary>
        public PaisesDameListaOkPais(string? p_paises_cod, string? p_paises_nom)
        {
            Paises_cod = p_paises_cod;
            Paises_nom = p_paises_nom;
        }

        public static PaisesDameListaOkPais? AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameLista.Pais? p_valor)
        {
            // A null country from the use case becomes a null element in the controller's array.
            return (p_valor != null) ? new PaisesDameListaOkPais(p_valor.Paises_cod, p_valor.Paises_nom) : null;
        }
        public static PaisesDameListaOkPais? DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Paises.IPaisesDameLista.Pais? p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
