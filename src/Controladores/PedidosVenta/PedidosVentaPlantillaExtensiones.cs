/*
 * Lets callers pass the controller-side template type to EjecutaStream by converting it to the
 * use-case type first.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using System.Diagnostics.CodeAnalysis;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    [SuppressMessage("ReSharper", "MemberCanBePrivate.Global")]
    public static class PedidosVentaPlantillaExtensiones
    {
        /// <summary>
        /// The conversion throws ParametrosIncorrectosException for a value that is not a named
        /// member, before the use case runs.
        /// </summary>
        public static byte[] EjecutaStream(
            this IPedidosVentaPlantilla p_casoDeUso,
            PedidosVentaPlantillaTipo p_tipo)
        {
            return p_casoDeUso.EjecutaStream(PedidosVentaPlantillaTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
        }
    }
}
