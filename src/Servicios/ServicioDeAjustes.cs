/*
 * Reads typed settings sections for a company, each one in its own unit-of-work execution. Every
 * method asks the settings repository for a fixed section name and lets it map the stored values
 * into the requested type. The service is scoped, so it shares the request's unit of work and
 * repository.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Abstracciones.B2B.Servicios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Bd.Servicios;
using Dalrazo.Inyecciones.Atributos;

namespace Dalrazo.Api.Modulo.B2B.Servicios;

[Servicio(typeof(ServicioDeAjustes), ServiceLifetime.Scoped)]
public class ServicioDeAjustes : IServicioDeAjustes
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeSeccionesAjustes repositorio;

    public ServicioDeAjustes(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeSeccionesAjustes p_repositorio) {

        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;

    }

    public IServicioDeAjustes.AjustesDocumentos Documentos(string p_empgrupo_cod, string p_emp_cod) {
        return unidadDeTrabajo.Ejecuta(() => {
            // The section name picks which stored settings fill AjustesDocumentos.
            return repositorio.DameValores<IServicioDeAjustes.AjustesDocumentos>(p_empgrupo_cod, p_emp_cod, "DOCUMENTOS");
        });
    }

    public IServicioDeAjustes.ValoresCatalogo Catalogo(string p_empgrupo_cod, string p_emp_cod) {
        return unidadDeTrabajo.Ejecuta(() => {
            // Catalogo and Catalogos read the same CATALOGO section and differ only in the type
            // the values are mapped into.
            return repositorio.DameValores<IServicioDeAjustes.ValoresCatalogo>(p_empgrupo_cod, p_emp_cod, "CATALOGO");
        });
    }

    public IServicioDeAjustes.AjustesCatalogo Catalogos(string p_empgrupo_cod, string p_emp_cod) {
        return unidadDeTrabajo.Ejecuta(() => {
            return repositorio.DameValores<IServicioDeAjustes.AjustesCatalogo>(p_empgrupo_cod, p_emp_cod, "CATALOGO");
        });
    }
}
