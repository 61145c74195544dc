/*
 * Response model for one value from the IValoresFiltroFacturaDameLista list, carrying code,
 * description and parent code. It is set once at construction. The static converters build it from
 * the use case's Valor, and the DataContract name fixes its serialized contract name.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    [DataContract(Name = "ValoresFiltroFacturaDameListaOkValor")]
    public class ValoresFiltroFacturaDameListaOkValor
    {
        public string Cod { get; init; }
        public string Descrip { get; init; }
        public string Padre { get; init; }

        public ValoresFiltroFacturaDameListaOkValor(string p_cod, string p_descrip, string p_padre)
        {
            Cod = p_cod;
            Descrip = p_descrip;
            Padre = p_padre;
        }

        #region Reglas de negocio
        /// <summary>
        /// Copies Cod, Descrip and Padre unchanged. A null source yields null rather than an empty
        /// object.
        /// </summary>
        public static ValoresFiltroFacturaDameListaOkValor AModeloDeRespuesta(IValoresFiltroFacturaDameLista.Valor p_valor)
        {
            if (p_valor != null)
            {
                return new ValoresFiltroFacturaDameListaOkValor(
                    p_cod: p_valor.Cod,
                    p_descrip: p_valor.Descrip,
                    p_padre: p_valor.Padre
                );
            }
            return null;
        }

        /// <summary>
        /// Forwards to AModeloDeRespuesta, so both names behave the same, null included.
        /// </summary>
        public static ValoresFiltroFacturaDameListaOkValor DeModeloDeCasoDeUso(IValoresFiltroFacturaDameLista.Valor p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}
