/*
 * Maps the controller's address-type enum to the use case's enum, value by value, for both plain
 * and nullable inputs.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesVenta;

public class DireccionesAlbaranVentaDameFichaTipoExtensiones
{
	/// <summary>
	/// Fac maps to Fac and Env to Env; any other value, such as an undefined cast integer, throws
	/// ParametrosIncorrectosException.
	/// </summary>
	public static IDireccionesAlbaranVentaDameFicha.Tipo AModeloDeCasoDeUso(DireccionesAlbaranVentaDameFichaTipo p_valor)
	{
		return p_valor switch
		{
			DireccionesAlbaranVentaDameFichaTipo.Fac => IDireccionesAlbaranVentaDameFicha.Tipo.Fac,
			DireccionesAlbaranVentaDameFichaTipo.Env => IDireccionesAlbaranVentaDameFicha.Tipo.Env,
			_ => throw new ParametrosIncorrectosException()
		};
	}

    public static IDireccionesAlbaranVentaDameFicha.Tipo? AModeloDeCasoDeUso(DireccionesAlbaranVentaDameFichaTipo? p_valor)
    {
	    // Null stays null rather than throwing, so an optional type can be passed through.
	    if (p_valor is null) return null;
	    
	    return p_valor switch
	    {
		    DireccionesAlbaranVentaDameFichaTipo.Fac => IDireccionesAlbaranVentaDameFicha.Tipo.Fac,
		    DireccionesAlbaranVentaDameFichaTipo.Env => IDireccionesAlbaranVentaDameFicha.Tipo.Env,
		    _ => throw new ParametrosIncorrectosException()
	    };
    }
}
