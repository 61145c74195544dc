/*
 * Holds one entry of the list returned by IValoresFiltroConsumoClienteDameLista as a response
 * object with code, description and parent code. The static converters build it from the use
 * case's ValorDeFiltro. The DataContract name sets the contract name that serializers give this
 * type.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    [DataContract(Name = "ValoresFiltroConsumoClienteDameListaOkValorDeFiltro")]
    public class ValoresFiltroConsumoClienteDameListaOkValorDeFiltro
    {
        public string Cod { get; init; }
        public string Descrip { get; init; }
        public string Padre { get; init; }

        public ValoresFiltroConsumoClienteDameListaOkValorDeFiltro(string p_cod, string p_descrip, string p_padre)
        {
            Cod = p_cod;
            Descrip = p_descrip;
            Padre = p_padre;
        }

        #region Reglas de negocio
        /// <summary>
        /// Passes the three strings through unchanged. A null input gives null instead of an
        /// exception, so callers get no NullReferenceException from this step when a source entry
        /// is missing.
        /// </summary>
        public static ValoresFiltroConsumoClienteDameListaOkValorDeFiltro AModeloDeRespuesta(IValoresFiltroConsumoClienteDameLista.ValorDeFiltro p_valor)
        {
            if (p_valor != null)
            {
                return new ValoresFiltroConsumoClienteDameListaOkValorDeFiltro(
                    p_cod: p_valor.Cod,
                    p_descrip: p_valor.Descrip,
                    p_padre: p_valor.Padre
                );
            }
            return null;
        }

        /// <summary>
        /// A second name for AModeloDeRespuesta with the same null handling; both return identical
        /// results for the same input.
        /// </summary>
        public static ValoresFiltroConsumoClienteDameListaOkValorDeFiltro DeModeloDeCasoDeUso(IValoresFiltroConsumoClienteDameLista.ValorDeFiltro p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}
