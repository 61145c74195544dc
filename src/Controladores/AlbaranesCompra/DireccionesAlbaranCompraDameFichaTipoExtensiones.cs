/*
 * Maps the controller's DireccionesAlbaranCompraDameFichaTipo to the use-case
 * IDireccionesAlbaranCompraDameFicha.Tipo, which is the request direction, opposite to the
 * response mappings. DireccionesAlbaranCompraDameFichaExtensiones.Ejecuta calls the non-nullable
 * form.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesCompra;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.AlbaranesCompra;

/// <summary>
/// The class is not static, so these methods cannot be extension methods; callers use the class
/// name.
/// </summary>
public class DireccionesAlbaranCompraDameFichaTipoExtensiones
{
    public static IDireccionesAlbaranCompraDameFicha.Tipo AModeloDeCasoDeUso(
        DireccionesAlbaranCompraDameFichaTipo p_valor)
    {
        // Fac and Env map to the use-case members of the same name. Any other value, such as an
        // integer cast to the enum, throws ParametrosIncorrectosException.
        return p_valor switch
        {
            DireccionesAlbaranCompraDameFichaTipo.Fac => IDireccionesAlbaranCompraDameFicha.Tipo.Fac,
            DireccionesAlbaranCompraDameFichaTipo.Env => IDireccionesAlbaranCompraDameFicha.Tipo.Env,
            _ => throw new ParametrosIncorrectosException()
        };
    }

    public static IDireccionesAlbaranCompraDameFicha.Tipo? AModeloDeCasoDeUso(
        DireccionesAlbaranCompraDameFichaTipo? p_valor)
    {
        // A null input returns null, so a missing tipo stays missing; an undefined value still
        // throws.
        return p_valor switch
        {
            DireccionesAlbaranCompraDameFichaTipo.Fac => IDireccionesAlbaranCompraDameFicha.Tipo.Fac,
            DireccionesAlbaranCompraDameFichaTipo.Env => IDireccionesAlbaranCompraDameFicha.Tipo.Env,
            null => null,
            _ => throw new ParametrosIncorrectosException()
        };
    }
}
