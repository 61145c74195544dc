/*
 * Adds an Ejecuta overload that takes the controller-side address type and converts it before
 * calling the use case.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

public static class DireccionesAlbaranVentaDameFichaExtensiones
{
	public static IDireccionesAlbaranVentaDameFicha.Direccion Ejecuta(this IDireccionesAlbaranVentaDameFicha p_casoDeUso, string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran, DireccionesAlbaranVentaDameFichaTipo p_tipo)
	{
		// An unmapped type value throws ParametrosIncorrectosException here, before the use case
		// runs.
		return p_casoDeUso.Ejecuta(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, DireccionesAlbaranVentaDameFichaTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
	}
}
