using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Api.Abstracciones.B2B.Repositorios;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Modelos;
using static Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida;

namespace Dalrazo.Api.Modulo.B2B.CasosDeUso.OfertasVenta;

/// <summary>
/// The handlers that <c>Parchea</c> names and no other kept piece defines: the offer date (whose
/// body the other version's pieces carry as <c>ValidaFechaOferta</c>), the customer's reference
/// and the comment.
/// </summary>
public partial class OfertasVentaValida
{
    /// <summary>A new offer's date: each line is priced again for that date.</summary>
    private IEnumerable<JsonPatchOperacion> CreaOfertaFechaDeOferta(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion) =>
        ValidaFechaOferta(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion);

    /// <summary>The date of an existing revision: only its last revision, while open, changes date;
    /// then each line is priced again for that date.</summary>
    private IEnumerable<JsonPatchOperacion> ModificaOfertaFechaDeOferta(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
    {
        if (p_modelo.N_ofe is int v_n_ofe && p_modelo.N_revision is int v_n_revision)
        {
            switch (unidadDeTrabajo.Ejecuta(() => repositorioDeOfertasVenta.VerificaUltimaRevision(p_empgrupo_cod, p_emp_cod, p_modelo.Ggofetip_cod, v_n_ofe,
                        v_n_revision, IRepositorioDeOfertasVenta.Permite.Edicion)))
            {
                case IRepositorioDeOfertasVenta.VerificacionOferta.NoExiste:
                    throw new NoExisteException(string.Format(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.RevisionNoExiste, v_n_ofe, v_n_revision));
                case IRepositorioDeOfertasVenta.VerificacionOferta.No:
                    throw new NoPermitidoException(string.Format(Recursos.CasosDeUso.OfertasVenta.OfertasVentaValida.RevisionNoPermitidoFec, v_n_ofe, v_n_revision));
            }
        }
        return ValidaFechaOferta(p_empgrupo_cod, p_emp_cod, p_modelo, p_operacion);
    }

    /// <summary>The lines at the new date: a line whose article can no longer be offered goes; the
    /// others take the price and expected date of that day.</summary>
    private IEnumerable<JsonPatchOperacion> ValidaFechaOferta(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
    {
        var v_f_ofe = (DateTime)p_operacion.Value!;
        var v_lineas = unidadDeTrabajo.Ejecuta(() => (p_modelo.Capitulos ?? [])
            .SelectMany((capitulo, indiceCapitulo) => (capitulo.Lineas ?? [])
                .Select((linea, indiceLinea) => (indiceCapitulo, indiceLinea, linea,
                    valida: repositorioDeOfertasVenta.DameDatosLinea(p_empgrupo_cod, p_emp_cod, p_modelo.Ggclipr_cod, v_f_ofe, linea.Gaart_cod, linea.C_uni1))))
            .ToArray());
        // Removing a line shifts the ones after it: the lines go from the last one back.
        foreach ((int v_capitulo, int v_linea, ValidacionOferta.ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea v_actual, IRepositorioDeDocumentos.LineaValida v_valida) in v_lineas.Reverse())
        {
            if (string.IsNullOrEmpty(v_valida.Gaart_cod))
            {
                yield return JsonPatchOperacion.Remove($"/capitulos/{v_capitulo}/lineas/{v_linea}");
                continue;
            }
            if (v_actual.Pr_precio != v_valida.Pr_precio)
                yield return JsonPatchOperacion.Replace($"/capitulos/{v_capitulo}/lineas/{v_linea}/pr_precio", v_valida.Pr_precio);
            if (v_actual.F_entrprev != v_valida.F_entrprev)
                yield return JsonPatchOperacion.Replace($"/capitulos/{v_capitulo}/lineas/{v_linea}/f_entrprev", v_valida.F_entrprev);
        }
    }

    /// <summary>The customer's reference is free text: it derives nothing.</summary>
    private static IEnumerable<JsonPatchOperacion> ModificaOfertaSuRef(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
    {
        yield break;
    }

    /// <summary>The comment is free text: it derives nothing.</summary>
    private static IEnumerable<JsonPatchOperacion> ModificaOfertaComentario(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_modelo, JsonPatchOperacion p_operacion)
    {
        yield break;
    }
}
