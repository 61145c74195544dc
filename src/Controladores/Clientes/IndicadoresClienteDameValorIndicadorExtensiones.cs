// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using CasosDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IIndicadoresClienteDameValor;
    /// <summary>
    /// This non-static class holds static helpers called by name from
    /// IndicadoresClienteDameValorExtensiones. The non-nullable argument passed there selects the
    /// throwing overload.
    /// </summary>
    public class IndicadoresClienteDameValorIndicadorExtensiones
    {
        /// <summary>
        /// Each of the four controller indicators maps to the use-case indicator of the same name,
        /// for example Pedidos_pdtes to Pedidos_pdtes. The two enums are separate types, so a
        /// member added to the controller enum throws ParametrosIncorrectosException here until it
        /// gets its own arm.
        /// </summary>
        public static CasosDeUso.Indicador AModeloDeCasoDeUso(IndicadoresClienteDameValorIndicador p_valor)
        {
            return p_valor switch
            {
                IndicadoresClienteDameValorIndicador.Ofertas_pdtes => CasosDeUso.Indicador.Ofertas_pdtes,
                IndicadoresClienteDameValorIndicador.Pedidos_pdtes => CasosDeUso.Indicador.Pedidos_pdtes,
                IndicadoresClienteDameValorIndicador.Albaranes_pdtes => CasosDeUso.Indicador.Albaranes_pdtes,
                IndicadoresClienteDameValorIndicador.Facturas_pdtes => CasosDeUso.Indicador.Facturas_pdtes,
                _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }

        public static CasosDeUso.Indicador? AModeloDeCasoDeUso(IndicadoresClienteDameValorIndicador? p_valor)
        {
            // Null returns a null use-case indicator. Any non-null value follows the same four
            // mappings and throws the same exception as the overload above.
            if (p_valor is null) return default;

            return p_valor switch
            {
                IndicadoresClienteDameValorIndicador.Ofertas_pdtes => CasosDeUso.Indicador.Ofertas_pdtes,
                IndicadoresClienteDameValorIndicador.Pedidos_pdtes => CasosDeUso.Indicador.Pedidos_pdtes,
                IndicadoresClienteDameValorIndicador.Albaranes_pdtes => CasosDeUso.Indicador.Albaranes_pdtes,
                IndicadoresClienteDameValorIndicador.Facturas_pdtes => CasosDeUso.Indicador.Facturas_pdtes,
                _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }

    }

}
