/*
 * Updates one chapter of a sales offer revision by applying a list of patch operations, then
 * returns the chapter as read back from the repository. The revision check, the patch and the
 * re-read all run inside a single call to the unit of work's Ejecuta, and whatever the lambda
 * returns becomes the method's result. The repository's verdict on the revision picks one of three
 * outcomes: a not-found exception, the update, or a not-allowed exception.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// The attribute pairs this class with ICapitulosOfertaVentaActualiza and a scoped lifetime.
/// </summary>
[CasoDeUso(typeof(ICapitulosOfertaVentaActualiza), ServiceLifetime.Scoped)]
public class CapitulosOfertaVentaActualiza : ICapitulosOfertaVentaActualiza
{
    private readonly IRepositorioDeOfertasVenta repositorio;

    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public CapitulosOfertaVentaActualiza(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio, UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        usuario = p_usuario;
    }

    public ICapitulosOfertaVentaActualiza.CapituloDeOferta Ejecuta(string p_empgrupo_cod,
                                                                   string p_emp_cod,
                                                                   string p_ggofetip_cod,
                                                                   int p_n_ofe,
                                                                   int p_n_revision,
                                                                   int p_capitulo,
                                                                   JsonPatchOperacion[] p_peticion)
    {
        // The lambda's return value or exception passes straight back through the unit of work to
        // the caller.
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // Passing Permite.Edicion makes the verdict cover whether the revision may be edited,
            // not only whether it exists.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod,
                                                       p_emp_cod,
                                                       p_ggofetip_cod,
                                                       p_n_ofe,
                                                       p_n_revision,
                                                       IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    // The message receives the revision first and then the offer number.
                    throw new NoExisteException(string.Format(CapitulosOfertasVentaActualiza.NoExiste, p_n_revision, p_n_ofe));

                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    // The patch is applied before the read, so the following DameFichaCapitulo
                    // sees the updated chapter.
                    repositorio.ActualizaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_peticion);
                    // The chapter is read again after patching, so the returned description and
                    // amount come from the repository, not from the patch.
                    var capituloActualizado = repositorio.DameFichaCapitulo(p_empgrupo_cod,
                                                                  p_emp_cod,
                                                                  p_ggofetip_cod,
                                                                  p_n_ofe,
                                                                  p_n_revision,
                                                                  p_capitulo);

                    // Copies number, description and amount into the interface's own record type,
                    // which is what callers receive.
                    return new ICapitulosOfertaVentaActualiza.CapituloDeOferta(capituloActualizado.Capitulo, capituloActualizado.Descrip, capituloActualizado.Importe);

                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    // The revision exists but may not be edited; the message receives the chapter,
                    // the offer and the revision in that order.
                    throw new NoPermitidoException(string.Format(CapitulosOfertasVentaActualiza.NoPermitido, p_capitulo, p_n_ofe, p_n_revision));

                default:
                    // Any verification value other than the three handled ones is rejected instead
                    // of falling through as success.
                    throw new NotSupportedException();
            }
        });
    }
}
