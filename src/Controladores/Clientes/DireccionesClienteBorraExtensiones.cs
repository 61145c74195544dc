/*
 * Passes an address deletion to the delete-address use case after translating the API address type
 * into the use-case type; nothing is returned.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes;

public class DireccionesClienteBorraTipoExtensiones
{
    /// <summary>
    /// Fac and Env map by name to their use-case counterparts. Any other value throws
    /// ParametrosIncorrectosException before the use case is reached.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra.Tipo AModeloDeCasoDeUso(DireccionesClienteBorraTipo p_valor) => p_valor switch
    {
        DireccionesClienteBorraTipo.Fac => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra.Tipo.Fac,
        DireccionesClienteBorraTipo.Env => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra.Tipo.Env,
        _ => throw new ParametrosIncorrectosException(),
    };

    /// <summary>
    /// The nullable overload maps null to null before the switch looks at members, so null is never
    /// an error here.
    /// </summary>
    public static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra.Tipo? AModeloDeCasoDeUso(DireccionesClienteBorraTipo? p_valor) => p_valor switch
    {
        null => null,
        DireccionesClienteBorraTipo.Fac => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra.Tipo.Fac,
        DireccionesClienteBorraTipo.Env => Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra.Tipo.Env,
        _ => throw new ParametrosIncorrectosException(),
    };
}

public static class DireccionesClienteBorraExtensiones
{
    /// <summary>
    /// The parameter is not nullable, so overload resolution picks the plain translator, which
    /// throws for unknown values.
    /// </summary>
    public static void Ejecuta(this Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteBorra p_casoDeUso, string p_empgrupo_cod, int p_ggclipr_cod, string p_emp_cod, DireccionesClienteBorraTipo p_tipo) => p_casoDeUso.Ejecuta(p_empgrupo_cod, p_ggclipr_cod, p_emp_cod, DireccionesClienteBorraTipoExtensiones.AModeloDeCasoDeUso(p_tipo));
}
