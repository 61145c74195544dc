/*
 * Adds a new line to a chapter of an offer's last revision and returns it as stored. Inside one
 * unit-of-work callback the checks run in a fixed order: the revision must be the last one and
 * editable, the chapter must exist, the quantity must be positive and the article must be usable.
 * Only then does the repository create the line. The line number it returns is used to read the
 * line back, and Mapea converts that line to the contract record.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;
using RecursosOfertasVenta = Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.OfertasVenta;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// Implementa el contrato <see cref="ILineasCapituloOfertaVentaCrea"/>: añade una línea a un capítulo de la última revisión.
/// </summary>
[CasoDeUso(typeof(ILineasCapituloOfertaVentaCrea), ServiceLifetime.Scoped)]
public class LineasCapituloOfertaVentaCrea : ILineasCapituloOfertaVentaCrea
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;
    private readonly IRepositorioDeOfertasVenta repositorio;
    /// <summary>
    /// Used only for the article check; all offer data goes through repositorio.
    /// </summary>
    private readonly IRepositorioDeArticulos repositorioArticulos;

    public LineasCapituloOfertaVentaCrea(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeOfertasVenta p_repositorio, IRepositorioDeArticulos p_repositorioArticulos)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
        repositorioArticulos = p_repositorioArticulos;
    }

    public ILineasCapituloOfertaVentaCrea.Linea Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggofetip_cod, int p_n_ofe,
        int p_n_revision, int p_capitulo, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1, decimal? p_pr_precio,
        decimal? p_pj_dtomed, string p_motivo, DateTime? p_f_entrprev)
    {
        return Mapea(unidadDeTrabajo.Ejecuta(() =>
        {
            // The revision is checked before anything else, so a bad offer or revision is reported
            // even when the quantity or article is also wrong.
            switch (repositorio.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, IRepositorioDeOfertasVenta.Permite.Edicion))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaCrea.NoExiste, p_n_revision, p_n_ofe));
                case IRepositorioDeOfertasVenta.VerificacionOferta.Ok:
                    break;
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaCrea.NoPermitido, p_n_revision, p_n_ofe));
                default:
                    throw new NotSupportedException();
            }
            // The chapter exists (NoExisteException otherwise).
            repositorio.DameFichaCapitulo(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo);
            // Zero or negative quantities such as 0 or -1 are rejected, while 0.5 passes. This
            // check follows the chapter check, so a missing chapter is reported ahead of a bad
            // quantity.
            if (p_c_uni1 <= 0)
                throw new ParametrosIncorrectosException(RecursosOfertasVenta.LineasCapituloOfertaVentaCrea.CantidadNoValida);
            // Unlike the revision switch, any article result other than NoExiste and Ok is
            // reported as not permitted instead of raising NotSupportedException.
            switch (repositorioArticulos.VerificaArticulo(p_empgrupo_cod, p_emp_cod, p_gaart_cod))
            {
                case IRepositorioDeArticulos.VerificacionArticulo.NoExiste:
                    throw new NoExisteException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaCrea.ArticuloNoExiste, p_gaart_cod));
                case IRepositorioDeArticulos.VerificacionArticulo.Ok:
                    break;
                default:
                    throw new NoPermitidoException(string.Format(RecursosOfertasVenta.LineasCapituloOfertaVentaCrea.ArticuloNoPermitido, p_gaart_cod));
            }
            // CreaLinea takes the expected date before the reason, the reverse of Ejecuta's
            // parameter order. It returns the new line number, which the caller does not choose.
            var n_lin = repositorio.CreaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, p_gaart_cod, p_descrip,
                p_gaalmnom_cod, p_c_uni1, p_pr_precio, p_pj_dtomed, p_f_entrprev, p_motivo);
            // The line is read back by the number CreaLinea returned, so the result shows the
            // stored line rather than the request.
            return repositorio.DameFichaLinea(p_empgrupo_cod, p_emp_cod, p_ggofetip_cod, p_n_ofe, p_n_revision, p_capitulo, n_lin);
        }));
    }

    /// <summary>
    /// Availability "D", "L" and "N" map to the enum values and null stays null. Any other code
    /// throws NotSupportedException, and because Mapea runs on Ejecuta's result, that happens after
    /// the line has been created.
    /// </summary>
    private static ILineasCapituloOfertaVentaCrea.Linea Mapea(IRepositorioDeOfertasVenta.LineaDeOferta p_linea) =>
        new ILineasCapituloOfertaVentaCrea.Linea(p_linea.Capitulo, p_linea.N_lin, p_linea.Gaart_cod, p_linea.Gaart_des, p_linea.Descrip,
            p_linea.Gaalmnom_cod, p_linea.Gaalmnom_des, p_linea.C_uni1, p_linea.C_serv1, p_linea.Gaunitip_uni1, p_linea.Gaunitip_uni1_des,
            p_linea.Pr_precio, p_linea.Pj_dtomed, p_linea.Importe, p_linea.Motivo, p_linea.F_entrprev, p_linea.Hist_sn,
            p_linea.Disponibilidad switch
            {
                "D" => ILineasCapituloOfertaVentaCrea.Linea.DisponibilidadArticulo.D,
                "L" => ILineasCapituloOfertaVentaCrea.Linea.DisponibilidadArticulo.L,
                "N" => ILineasCapituloOfertaVentaCrea.Linea.DisponibilidadArticulo.N,
                null => null,
                _ => throw new NotSupportedException()
            },
            p_linea.F_disponible, p_linea.Monedas_cod, p_linea.Monedas_des, p_linea.Monedas_iso);
}
