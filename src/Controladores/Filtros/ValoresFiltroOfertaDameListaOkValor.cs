/*
 * Response model for one value from the IValoresFiltroOfertaDameLista list, holding code,
 * description and parent code. It is set once at construction. The static converters build it from
 * the use case's Valor and keep null as null.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    [DataContract(Name = "ValoresFiltroOfertaDameListaOkValor")]
    public class ValoresFiltroOfertaDameListaOkValor
    {
        public string Cod { get; init; }
        public string Descrip { get; init; }
        public string Padre { get; init; }

        public ValoresFiltroOfertaDameListaOkValor(string p_cod, string p_descrip, string p_padre)
        {
            Cod = p_cod;
            Descrip = p_descrip;
            Padre = p_padre;
        }

        #region Reglas de negocio
        /// <summary>
        /// Copies Cod, Descrip and Padre as they are. A null source returns null, so callers must
        /// handle null results.
        /// </summary>
        public static ValoresFiltroOfertaDameListaOkValor AModeloDeRespuesta(IValoresFiltroOfertaDameLista.Valor p_valor)
        {
            if (p_valor != null)
            {
                return new ValoresFiltroOfertaDameListaOkValor(
                    p_cod: p_valor.Cod,
                    p_descrip: p_valor.Descrip,
                    p_padre: p_valor.Padre
                );
            }
            return null;
        }

        /// <summary>
        /// Delegates to AModeloDeRespuesta; both names give the same result, null for null
        /// included.
        /// </summary>
        public static ValoresFiltroOfertaDameListaOkValor DeModeloDeCasoDeUso(IValoresFiltroOfertaDameLista.Valor p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}
