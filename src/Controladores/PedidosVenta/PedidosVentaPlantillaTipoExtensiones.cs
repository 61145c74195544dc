/*
 * Translates the controller template type to IPedidosVentaPlantilla.Tipo by member name.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    public class PedidosVentaPlantillaTipoExtensiones
    {
        /// <summary>
        /// Only Completo and Lineas are mapped; any other value, such as an integer cast to the
        /// enum, throws ParametrosIncorrectosException.
        /// </summary>
        public static IPedidosVentaPlantilla.Tipo AModeloDeCasoDeUso(PedidosVentaPlantillaTipo p_valor)
        {
            switch (p_valor)
            {
                case PedidosVentaPlantillaTipo.Completo: return IPedidosVentaPlantilla.Tipo.Completo;
                case PedidosVentaPlantillaTipo.Lineas: return IPedidosVentaPlantilla.Tipo.Lineas;
                default: throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Returns null when no value is given, so an optional parameter stays unset; a present
        /// value is mapped as in the overload above.
        /// </summary>
        public static IPedidosVentaPlantilla.Tipo? AModeloDeCasoDeUso(PedidosVentaPlantillaTipo? p_valor)
        {
            if (!p_valor.HasValue)
            {
                return null;
            }

            switch (p_valor.Value)
            {
                case PedidosVentaPlantillaTipo.Completo: return IPedidosVentaPlantilla.Tipo.Completo;
                case PedidosVentaPlantillaTipo.Lineas: return IPedidosVentaPlantilla.Tipo.Lineas;
                default: throw new ParametrosIncorrectosException();
            }
        }
    }
}
