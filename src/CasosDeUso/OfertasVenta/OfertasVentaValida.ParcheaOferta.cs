/*
 * Builds the patch handler used to validate changes to a sales offer, as one part of the partial
 * class registered as a scoped use case for IOfertasVentaValida. ParcheaOferta chains rules, each
 * pairing a trigger on one path with a ModificaOferta* method that receives the company group and
 * company codes from the caller plus the lambda's m and o arguments. The resulting Parcheador
 * routes each patch operation on one of nine paths to the handler for that field, so adding a
 * patchable field means adding rules here and a matching handler.
 */
using Microsoft.Extensions.DependencyInjection;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.CasosDeUso.Atributos;
using Dalrazo.Validaciones;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

[CasoDeUso(typeof(IOfertasVentaValida), ServiceLifetime.Scoped)]
public partial class OfertasVentaValida : IOfertasVentaValida {
    /// <summary>
    /// Each rule is built on the lambda's own p: Donde picks the trigger and Lanza the action, and
    /// Combina, Y and Con join the rules in order into one Parcheador. Sixteen rules cover eight
    /// paths, registering both Replace and Add so that setting a field and overwriting it run the
    /// same handler. The seventeenth rule, attached with Con, registers only Replace for
    /// /v_imp_tot_con_tas. No Remove trigger is registered for any path. The two codes are captured
    /// by every closure, so the handlers for one patch all run with that company context.
    /// </summary>
    private Parcheador<ValidacionOferta> ParcheaOferta(string p_empgrupo_cod, string p_emp_cod, CreadorDeParcheador<ValidacionOferta> p) => p
        .Combina(
            (p) => p
                .Donde(Disparador.Replace("/ggofetip_cod"))
                .Lanza((m, o) => ModificaOfertaTipoDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/ggofetip_cod"))
                .Lanza((m, o) => ModificaOfertaTipoDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/n_ofe"))
                .Lanza((m, o) => ModificaOfertaNumeroDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/n_ofe"))
                .Lanza((m, o) => ModificaOfertaNumeroDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/f_ofe"))
                .Lanza((m, o) => ModificaOfertaFechaDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/f_ofe"))
                .Lanza((m, o) => ModificaOfertaFechaDeOferta(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/ggestado_cod"))
                .Lanza((m, o) => ModificaOfertaEstado(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/ggestado_cod"))
                .Lanza((m, o) => ModificaOfertaEstado(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/ggclipr_cod"))
                .Lanza((m, o) => ModificaOfertaCliente(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/ggclipr_cod"))
                .Lanza((m, o) => ModificaOfertaCliente(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/ggclipr_cto_cod"))
                .Lanza((m, o) => ModificaOfertaContacto(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/ggclipr_cto_cod"))
                .Lanza((m, o) => ModificaOfertaContacto(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/mi_obs"))
                .Lanza((m, o) => ModificaOfertaObservaciones(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/mi_obs"))
                .Lanza((m, o) => ModificaOfertaObservaciones(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Replace("/v_imp_tot"))
                .Lanza((m, o) => ModificaOfertaImporte(p_empgrupo_cod, p_emp_cod, m, o))
        ).Y(
            (p) => p
                .Donde(Disparador.Add("/v_imp_tot"))
                .Lanza((m, o) => ModificaOfertaImporte(p_empgrupo_cod, p_emp_cod, m, o))
        ).Con(
            (p) => p
                .Donde(Disparador.Replace("/v_imp_tot_con_tas"))
                .Lanza((m, o) => ModificaOfertaImporteConTasas(p_empgrupo_cod, p_emp_cod, m, o))
        );
}
