/*
 * Response shape for one value from the IValoresFiltroFacturaCompraDameLista list, holding code,
 * description and parent code. It is filled once through the constructor or init setters. The two
 * static converters turn a use-case Valor into it and keep null as null.
 */
using System.Runtime.Serialization;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    [DataContract(Name = "ValoresFiltroFacturaCompraDameListaOkValor")]
    public class ValoresFiltroFacturaCompraDameListaOkValor
    {
        public string Cod { get; init; }
        public string Descrip { get; init; }
        public string Padre { get; init; }

        public ValoresFiltroFacturaCompraDameListaOkValor(string p_cod, string p_descrip, string p_padre)
        {
            Cod = p_cod;
            Descrip = p_descrip;
            Padre = p_padre;
        }

        #region Reglas de negocio
        /// <summary>
        /// Copies the three string fields as they are. A null source returns null, so callers must
        /// expect null results as well as null inputs.
        /// </summary>
        public static ValoresFiltroFacturaCompraDameListaOkValor AModeloDeRespuesta(IValoresFiltroFacturaCompraDameLista.Valor p_valor)
        {
            if (p_valor != null)
            {
                return new ValoresFiltroFacturaCompraDameListaOkValor(
                    p_cod: p_valor.Cod,
                    p_descrip: p_valor.Descrip,
                    p_padre: p_valor.Padre
                );
            }
            return null;
        }

        /// <summary>
        /// Same result as AModeloDeRespuesta, including null for null; the second name only changes
        /// how callers refer to it.
        /// </summary>
        public static ValoresFiltroFacturaCompraDameListaOkValor DeModeloDeCasoDeUso(IValoresFiltroFacturaCompraDameLista.Valor p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
        #endregion
    }
}
