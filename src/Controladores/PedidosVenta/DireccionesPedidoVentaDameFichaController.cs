using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.PedidosVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.PedidosVenta
{
    public class DireccionesPedidoVentaDameFichaTipoExtensiones
    {
        /// <summary>
        /// Convierte el tipo de dirección recibido en el del caso de uso.
        /// </summary>
        public static IDireccionesPedidoVentaDameFicha.Tipo AModeloDeCasoDeUso(DireccionesPedidoVentaDameFichaTipo p_valor)
        {
            // Only Fac and Env map across. Any other value, including an undefined integer cast to
            // the enum, throws ParametrosIncorrectosException.
            switch (p_valor)
            {
                case DireccionesPedidoVentaDameFichaTipo.Fac:
                    return IDireccionesPedidoVentaDameFicha.Tipo.Fac;
                case DireccionesPedidoVentaDameFichaTipo.Env:
                    return IDireccionesPedidoVentaDameFicha.Tipo.Env;
                default:
                    throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Convierte el tipo de dirección opcional recibido en el del caso de uso.
        /// </summary>
        public static IDireccionesPedidoVentaDameFicha.Tipo? AModeloDeCasoDeUso(DireccionesPedidoVentaDameFichaTipo? p_valor)
        {
            // An absent kind passes through as null; only a supplied value is checked.
            if (!p_valor.HasValue)
                return null;

            return AModeloDeCasoDeUso(p_valor.Value);
        }
    }

    public static class DireccionesPedidoVentaDameFichaExtensiones
    {
        /// <summary>
        /// Ejecuta el caso de uso con los parámetros del API.
        /// </summary>
        public static IDireccionesPedidoVentaDameFicha.Direccion Ejecuta(
            this IDireccionesPedidoVentaDameFicha p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggpedtip_cod,
            int p_n_pedido,
            DireccionesPedidoVentaDameFichaTipo p_tipo)
        {
            // The kind is converted before the use case is called, so an unknown kind fails before
            // any read takes place.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggpedtip_cod,
                p_n_pedido,
                DireccionesPedidoVentaDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo)
            );
        }
    }
}
