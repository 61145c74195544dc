/*
 * Checks that a company, a company group or an rsocial exists, by asking the matching repository
 * and turning any result other than Ok into an exception. A method returning normally means the
 * check passed. The not-found cases raise NoExisteException with a message from the verification
 * resources, and any other result raises NotSupportedException, so a new repository result value
 * fails loudly until it is mapped here.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Bd.Servicios;
using Dalrazo.Inyecciones.Atributos;
using RecursosVerificaciones = Dalrazo.Api.Modulo.B2B.Recursos.Servicios.Verificaciones.Verificaciones;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

[Servicio(typeof(IVerificaciones), ServiceLifetime.Scoped)]
public class Verificaciones : IVerificaciones
{
#region Datos
    /// <summary>
    /// Both repositories are exposed as public readonly fields and are set only in the constructor.
    /// </summary>
    public readonly IRepositorioDeEmpresas repositorioDeEmpresas;
    public readonly IRepositorioDeRsociales repositorioDeRsociales;
#endregion

#region Constructores
    public Verificaciones(IRepositorioDeEmpresas p_repositorioDeEmpresas, IRepositorioDeRsociales p_repositorioDeRsociales) {

            repositorioDeEmpresas = p_repositorioDeEmpresas;
            repositorioDeRsociales = p_repositorioDeRsociales;

        }
#endregion

#region Funciones públicas
    /// <inheritdoc/>
    public void VerificaEmpresa(string p_empgrupo_cod, string p_emp_cod) {
            
        var vv_resultado = repositorioDeEmpresas.VerificaEmpresa(p_empgrupo_cod, p_emp_cod);

        // Ok returns silently; NoExisteEmpresa gives NoExisteException with the NoExiste resource
        // text; any other value gives NotSupportedException.
        if (vv_resultado != IRepositorioDeEmpresas.VerificacionEmpresa.Ok) {

            throw (vv_resultado) switch {
                IRepositorioDeEmpresas.VerificacionEmpresa.NoExisteEmpresa => new NoExisteException(RecursosVerificaciones.NoExiste),
                _ => new NotSupportedException()
            };

        }

    }

/// <inheritdoc/>
    public void VerificaGrupo(string p_empgrupo_cod) {
            
        // The group check reuses the company result enum, so a missing group raises the same
        // NoExiste message as a missing company.
        var vv_resultado = repositorioDeEmpresas.VerificaGrupoEmpresa(p_empgrupo_cod);

        if (vv_resultado != IRepositorioDeEmpresas.VerificacionEmpresa.Ok) {

            throw (vv_resultado) switch {
                IRepositorioDeEmpresas.VerificacionEmpresa.NoExisteEmpresa => new NoExisteException(RecursosVerificaciones.NoExiste),
                _ => new NotSupportedException()
            };

        }

    }

    /// <inheritdoc/>
    public void VerificaRsocial(string p_rsocial_cod) {
            
        var vv_resultado = repositorioDeRsociales.VerificaRsocial(p_rsocial_cod);

        // Only NoExisteRsocial maps to its own NoExisteRsocial resource message; every other
        // non-Ok value is treated as unsupported.
        if (vv_resultado != IRepositorioDeRsociales.VerificacionRsocial.Ok) {

            throw (vv_resultado) switch {
                IRepositorioDeRsociales.VerificacionRsocial.NoExisteRsocial => new NoExisteException(RecursosVerificaciones.NoExisteRsocial),
                _ => new NotSupportedException()
            };

        }

    }
#endregion


}
