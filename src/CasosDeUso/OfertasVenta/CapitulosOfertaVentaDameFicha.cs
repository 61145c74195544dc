/*
 * Reads a single chapter of a sales offer revision and returns its number, description and amount.
 * Inside the unit of work the revision is verified first; only a NoExiste verdict stops the read.
 * Because no Permite value is passed and every other verdict, including No, continues to the read,
 * read-only revisions can still be viewed.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(ICapitulosOfertaVentaDameFicha), ServiceLifetime.Scoped)]
public class CapitulosOfertaVentaDameFicha : ICapitulosOfertaVentaDameFicha
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;

    public CapitulosOfertaVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        this.repositorio = repositorio;
    }

    public ICapitulosOfertaVentaDameFicha.CapituloDeOferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe, int p_n_revision, int p_capitulo)
    {
        return unidadDeTrabajo.Ejecuta(() =>
        {
            // No Permite argument is given here, unlike the create, update and delete use cases.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod,
                                                       p_emp_cod,
                                                       p_ggofetip_cod,
                                                       p_n_ofe,
                                                       p_n_revision))
            {
                // Only this verdict is handled; any other value falls through the switch to the
                // read below.
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    // The message receives the revision first and then the offer number.
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.OfertasVenta.CapitulosOfertaVentaDameFicha.NoExiste, p_n_revision, p_n_ofe));
            }

            // The chapter number comes straight from the caller; the repository does the lookup
            // for it.
            var capituloObtenido = repositorio.DameFichaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo);

            // The repository's chapter is copied into the interface's own record type inside the
            // unit of work.
            return new ICapitulosOfertaVentaDameFicha.CapituloDeOferta(capituloObtenido.Capitulo, capituloObtenido.Descrip, capituloObtenido.Importe);
        });
    }
}
