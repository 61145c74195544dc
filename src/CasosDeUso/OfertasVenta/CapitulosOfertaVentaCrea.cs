/*
 * Adds a new chapter with the given description to a sales offer revision and returns the stored
 * chapter. Inside the unit of work, the repository first checks that the revision exists and may
 * be edited, then creates the chapter and reads it back using the chapter number that creation
 * returns. The repository's chapter is mapped to the interface's record only after the unit of
 * work has returned.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Modelos;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(ICapitulosOfertaVentaCrea), ServiceLifetime.Scoped)]
public class CapitulosOfertaVentaCrea : ICapitulosOfertaVentaCrea
{
    private readonly IRepositorioDeOfertasVenta repositorio;

    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly UsuarioDePeticion usuario;

    public CapitulosOfertaVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio, UsuarioDePeticion p_usuario)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        usuario = p_usuario;
    }

    /// <summary>
    /// No chapter number is taken as input; the number comes from the repository when the chapter
    /// is created.
    /// </summary>
    public ICapitulosOfertaVentaCrea.CapituloDeOferta Ejecuta(string p_empgrupo_cod,
                                                              string p_emp_cod,
                                                              string p_ggofetip_cod,
                                                              int p_n_ofe,
                                                              int p_n_revision,
                                                              string p_descrip)
    {
        // The lambda yields the repository's chapter type, which is stored here and converted to
        // the public record below.
        IRepositorioDeOfertasVenta.CapituloDeOferta capiNuevo = unidadDeTrabajo.Ejecuta(() =>
        {
            // Permite.Edicion makes creation depend on the revision being editable, as with update
            // and delete.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod,
                                                       p_emp_cod,
                                                       p_ggofetip_cod,
                                                       p_n_ofe,
                                                       p_n_revision,
                                                       IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    // The message receives the revision first and then the offer number.
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaCrea.NoExiste,
                                                              p_n_revision,
                                                              p_n_ofe));

                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    // CreaCapitulo's return value is used as the chapter number for the read that
                    // follows.
                    var capitNuevo = repositorio.CreaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_descrip);
                    // Reading back the new chapter gives the caller its stored number, description
                    // and amount rather than just the input text.
                    return repositorio.DameFichaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, capitNuevo);

                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    // Unlike the update case, this message receives only the revision and the
                    // offer, since no chapter exists yet.
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaCrea.NoPermitido, p_n_revision, p_n_ofe));

                default:
                    // Any verification value not handled above aborts creation.
                    throw new NotSupportedException();
            }
        });

        // Mapping happens outside the unit of work, on the chapter already returned by the lambda.
        return new ICapitulosOfertaVentaCrea.CapituloDeOferta(capiNuevo.Capitulo, capiNuevo.Descrip, capiNuevo.Importe);
    }
}
