/*
 * Turns a ValorClasificacionCliente value from IAjustesDameListaValoresClasificacionCliente into a
 * response object holding its Cod and Descrip, or into null for a null value; DeModeloDeCasoDeUso
 * forwards its argument to AModeloDeRespuesta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Ajustes;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Ajustes
{
    /// <summary>
    /// Cod has a Required mark and Descrip has none; with init accessors, neither changes after the
    /// constructor sets it.
    /// </summary>
    [DataContract(Name = "AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente")]
    public class AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente
    {
        /// <summary>
        /// Código de este valor de clasificación de cliente (Atributo <see cref="IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente.Cod" /> del caso de uso)
        /// </summary>
        [Required]
        public string Cod { get; init; }
        /// <summary>
        /// Esto es... descrip (Atributo <see cref="IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente.Descrip" /> del caso de uso)
        /// </summary>
        public string Descrip { get; init; }

        public AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente(string p_cod, string p_descrip)
        {
            Cod = p_cod;
            Descrip = p_descrip;
        }

        /// <summary>
        /// Checking for null before touching Cod and Descrip lets a null argument return null
        /// instead of throwing; any other value is copied field by field with no further tests.
        /// </summary>
        public static AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente AModeloDeRespuesta(IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente p_valor)
        {
            if (p_valor is not null)
            {
                return new AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente(p_valor.Cod, p_valor.Descrip);
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Returns whatever AModeloDeRespuesta returns for the same argument, null included.
        /// </summary>
        public static AjustesDameListaValoresClasificacionClienteOkValorClasificacionCliente DeModeloDeCasoDeUso(IAjustesDameListaValoresClasificacionCliente.ValorClasificacionCliente p_valor)
        {
            return AModeloDeRespuesta(p_valor);
        }
    }
}
