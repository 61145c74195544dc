/*
 * Returns the header data of one sales delivery note. Inside a unit of work it checks read access,
 * and only on success loads the note's record from the repository. It then copies each field into
 * the use case's own Albaran record, turning the text value Portpag into the AlbaranPortPag enum.
 * Missing or forbidden notes raise NoExisteException or NoPermitidoException, with messages from
 * the statically imported resource class.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.AlbaranesVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.Bd.Servicios;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.CasosDeUso.Excepciones;

using static Dalrazo.Api.Modulo.B2B.Recursos.CasosDeUso.AlbaranesVenta.AlbaranesVentaDameFicha;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.AlbaranesVenta;

/// <summary>
/// Registered as the scoped implementation of IAlbaranesVentaDameFicha.
/// </summary>
[CasoDeUso(typeof(IAlbaranesVentaDameFicha), ServiceLifetime.Scoped)]
public class AlbaranesVentaDameFicha : IAlbaranesVentaDameFicha
{
    private readonly IUnidadDeTrabajo unidadDeTrabajo;

    private readonly IRepositorioDeAlbaranesVenta repositorio;

    public AlbaranesVentaDameFicha(IUnidadDeTrabajo p_unidadDeTrabajo, IRepositorioDeAlbaranesVenta p_repositorio)
    {
        unidadDeTrabajo = p_unidadDeTrabajo;
        repositorio = p_repositorio;
    }

    /// <summary>
    /// The value returned from the lambda becomes the result of unidadDeTrabajo.Ejecuta. All later
    /// mapping works on that record after the unit of work has finished.
    /// </summary>
    public IAlbaranesVentaDameFicha.Albaran Ejecuta(string p_empgrupo_cod, string p_emp_cod, string p_ggalbtip_cod, int p_n_albaran)
    {
        IRepositorioDeAlbaranesVenta.Albaran resultado = unidadDeTrabajo.Ejecuta(() =>
        {
            // Verification comes before the read, so DameFichaAlbaranes is only called after a
            // Correcto result with read permission.
            switch (repositorio.VerificaAlbaran(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran, IRepositorioDeAlbaranesVenta.Permite.Lectura))
            {
                case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.NoExiste:
                    {
                        throw new NoExisteException(NoExiste.Sustituye(p_n_albaran));
                    }

                case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.Correcto:
                    {
                        return repositorio.DameFichaAlbaranes(p_empgrupo_cod, p_emp_cod, p_ggalbtip_cod, p_n_albaran);
                    }

                case IRepositorioDeAlbaranesVenta.VerificacionAlbaran.NoPermitido:
                    {
                        throw new NoPermitidoException(NoPermitido.Sustituye(p_n_albaran));
                    }

                default:
                    {
                        // Guards against verification results this switch does not know about.
                        throw new NotSupportedException();
                    }
            }
        });

        // From here on, values are only copied from the record already read; no further repository
        // calls are made.
        string ggalbtip_cod = resultado.Ggalbtip_cod;
        string ggalbtip_des = resultado.Ggalbtip_des;
        int n_albaran = resultado.N_albaran;        
        int ggclipr_cod = resultado.Ggclipr_cod;
        string ggclipr_nom = resultado.Ggclipr_nom;
        // The agent code is nullable while its name is not, so a note may carry a name text
        // without an agent code.
        int? gvagente_cod = resultado.Gvagente_cod;
        string gvagente_nom = resultado.Gvagente_nom;
        DateTime f_albaran = resultado.F_albaran;
        string ggestado_cod = resultado.Ggestado_cod;
        string ggestado_des = resultado.Ggestado_des;
        string rsocial_cod = resultado.Rsocial_cod;
        string rsocial_nom = resultado.Rsocial_nom;
        string monedas_cod = resultado.Monedas_cod;
        string monedas_des = resultado.Monedas_des;
        string ggmenvio_cod = resultado.Ggmenvio_cod;
        string ggmenvio_des = resultado.Ggmenvio_des;

        // The match is exact and case-sensitive. For example, "PAGADOS" becomes Pagados, but
        // "pagados", a null value or any unlisted text throws NotSupportedException. That failure
        // rejects the whole request, even though the note itself was found.
        IAlbaranesVentaDameFicha.Albaran.AlbaranPortPag portpag = resultado.Portpag switch
        {
            "DEBIDOS" => IAlbaranesVentaDameFicha.Albaran.AlbaranPortPag.Debidos,
            "PAGADOS" => IAlbaranesVentaDameFicha.Albaran.AlbaranPortPag.Pagados,
            "CARGADOS" => IAlbaranesVentaDameFicha.Albaran.AlbaranPortPag.Cargados,
            "SIN-DETERMINAR" => IAlbaranesVentaDameFicha.Albaran.AlbaranPortPag.SinDeterminar,
            _ => throw new NotSupportedException()
        };

        // Nullable fields from the record are passed through unchanged; no defaults are
        // substituted.
        string? atte = resultado.Atte;
        decimal importe_lineas = resultado.Importe_lineas;
        decimal importe_dto = resultado.Importe_dto;
        decimal importe_impu = resultado.Importe_impu;
        decimal importe_total = resultado.Importe_total;
        string hist_sn = resultado.Hist_sn;
        string? su_ref_albaran = resultado.Su_ref_albaran;
        string? clasifcli1 = resultado.ClasifCli1;
        string? clasifcli2 = resultado.ClasifCli2;
        string? clasifcli3 = resultado.ClasifCli3;
        string? comentario = resultado.Comentario;
        decimal importe_rec = resultado.Importe_rec;
        string? monedas_iso = resultado.Monedas_iso;

        // The arguments are positional. Neighbours of the same type, such as the four decimal
        // amounts, would still compile if swapped but would carry the wrong values. This order
        // puts the currency fields before the shipping method, unlike the list use case.
        return new IAlbaranesVentaDameFicha.Albaran
        (
            ggalbtip_cod,
            ggalbtip_des,
            n_albaran,
            ggclipr_cod,
            ggclipr_nom,
            gvagente_cod,
            gvagente_nom,
            f_albaran,
            ggestado_cod,
            ggestado_des,
            rsocial_cod,
            rsocial_nom,
            monedas_cod,
            monedas_des,
            ggmenvio_cod,
            ggmenvio_des,
            portpag,
            atte,
            importe_lineas,
            importe_dto,
            importe_impu,
            importe_total,
            hist_sn,
            su_ref_albaran,
            clasifcli1,
            clasifcli2,
            clasifcli3,
            comentario,
            importe_rec,
            monedas_iso
        );
    }
}
