// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using CasosDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IIndicadoresClienteDameValor;
    public static class IndicadoresClienteDameValorExtensiones
    {
        /// <summary>
        /// Accepts the controller's indicator enum and returns whatever object the use case
        /// produces, with no conversion of the result.
        /// </summary>
        public static object Ejecuta(this CasosDeUso p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            int p_ggclipr_cod,
            IndicadoresClienteDameValorIndicador p_indicador)
        {
            // The indicator is converted while the arguments are evaluated, so an unmapped value
            // throws ParametrosIncorrectosException before the use case runs.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod: p_empgrupo_cod,
                p_emp_cod: p_emp_cod,
                p_ggclipr_cod: p_ggclipr_cod,
                p_indicador: IndicadoresClienteDameValorIndicadorExtensiones.AModeloDeCasoDeUso(p_indicador)
            );
        }

    }

}
