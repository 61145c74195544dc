// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using CasosDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteDameFicha;
    public static class DireccionesClienteDameFichaExtensiones
    {
        /// <summary>
        /// Extension overload that takes the controller's DireccionesClienteDameFichaTipo instead
        /// of the use-case Tipo and returns the use case's Direccion unchanged.
        /// </summary>
        public static CasosDeUso.Direccion Ejecuta(this CasosDeUso p_casoDeUso,
            string p_empgrupo_cod,
            int p_ggclipr_cod,
            DireccionesClienteDameFichaTipo p_tipo)
        {
            // The conversion runs while the arguments are evaluated, so an unmapped value throws
            // ParametrosIncorrectosException before the use case is called.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod: p_empgrupo_cod,
                p_ggclipr_cod: p_ggclipr_cod,
                p_tipo: DireccionesClienteDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo)
            );
        }

    }

}
