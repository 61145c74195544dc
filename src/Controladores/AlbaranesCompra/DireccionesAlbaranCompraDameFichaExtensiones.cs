/*
 * Adds an Ejecuta overload to IDireccionesAlbaranCompraDameFicha that accepts the controller-side
 * DireccionesAlbaranCompraDameFichaTipo. It converts that value to the use-case Tipo and passes
 * the other arguments unchanged to the use case's own Ejecuta.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

public static class DireccionesAlbaranCompraDameFichaExtensiones
{
    public static IDireccionesAlbaranCompraDameFicha.Direccion Ejecuta(
        this IDireccionesAlbaranCompraDameFicha p_casoDeUso,
        string p_empgrupo_cod,
        string p_emp_cod,
        string p_ggalbtip_cod,
        int p_n_albaran,
        DireccionesAlbaranCompraDameFichaTipo p_tipo)
    {
        // The tipo is converted before the call, so an unmapped value throws
        // ParametrosIncorrectosException and the use case is never run.
        return p_casoDeUso.Ejecuta(
            p_empgrupo_cod,
            p_emp_cod,
            p_ggalbtip_cod,
            p_n_albaran,
            DireccionesAlbaranCompraDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
    }
}
