/*
 * Validates an offer as sent together with JSON Patch operations on it. From the same arguments,
 * Ejecuta returns the resulting offer and EjecutaJsonPatch returns the full operation list.
 * ValidacionOferta carries the input: its descriptions are init-only extras, and its lines are a
 * mutable class so they can be built up field by field. Oferta is the output, in which chapter and
 * line numbers may be null.
 */
using Dalrazo.Jsons.Modelos;

namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;

public interface IOfertasVentaValida
{
    /// <summary>The offer with the operations and the ones they derive applied.</summary>
    Oferta Ejecuta(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_oferta, JsonPatchOperacion[] p_operaciones);

    /// <summary>The operations sent followed by the ones they derive.</summary>
    JsonPatchOperacion[] EjecutaJsonPatch(string p_empgrupo_cod, string p_emp_cod, ValidacionOferta p_oferta, JsonPatchOperacion[] p_operaciones);

    /// <summary>
    /// N_ofe is nullable and the record has no N_revision, so the result can describe an offer that
    /// has no number.
    /// </summary>
    public record Oferta(string Ggofetip_cod, string Ggofetip_des, int? N_ofe, int Ggclipr_cod, string Ggclipr_nom, DateTime F_ofe,
        string Ggestado_cod, string Ggestado_des, string Su_ref_ofe, string Comentario, Oferta.OfertaCapitulo[] Capitulos)
    {
        public record OfertaCapitulo(int? Capitulo, string Descrip, OfertaCapitulo.OfertaCapituloLinea[] Lineas)
        {
            /// <summary>
            /// Lines here also carry Gaalmnom_des, which the input line lacks.
            /// </summary>
            public record OfertaCapituloLinea(int? N_lin, string Gaart_cod, string Descrip, string Gaalmnom_cod, string Gaalmnom_des,
                decimal C_uni1, decimal? Pr_precio, decimal? Pj_dtomed, DateTime? F_entrprev);
        }
    }

    public record ValidacionOferta(string Ggofetip_cod, int? N_ofe, int? N_revision, int Ggclipr_cod, DateTime F_ofe, string Ggestado_cod,
        string Su_ref_ofe, string Comentario, ValidacionOferta.ValidacionOfertaCapitulo[] Capitulos)
    {
        /// <summary>Read-only fields the validation fills in (an operation on them is refused).</summary>
        public string Ggofetip_des { get; init; }
        /// <summary>
        /// These are init-only and outside the positional constructor, so they stay null unless set
        /// in an object initializer or a with expression.
        /// </summary>
        public string Ggclipr_nom { get; init; }
        public string Ggestado_des { get; init; }

        public record ValidacionOfertaCapitulo(int? Capitulo, string Descrip, ValidacionOfertaCapitulo.ValidacionOfertaCapituloLinea[] Lineas)
        {
            /// <summary>A line as sent; also filled property by property from a JSON Patch value.</summary>
            public class ValidacionOfertaCapituloLinea
            {
                /// <summary>
                /// Leaves every property at its default: null for the codes, texts and nullable
                /// values, and 0 for C_uni1.
                /// </summary>
                public ValidacionOfertaCapituloLinea() { }

                public ValidacionOfertaCapituloLinea(int? p_n_lin, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, decimal p_c_uni1,
                    decimal? p_pr_precio, decimal? p_pj_dtomed, DateTime? p_f_entrprev)
                {
                    N_lin = p_n_lin;
                    Gaart_cod = p_gaart_cod;
                    Descrip = p_descrip;
                    Gaalmnom_cod = p_gaalmnom_cod;
                    C_uni1 = p_c_uni1;
                    Pr_precio = p_pr_precio;
                    Pj_dtomed = p_pj_dtomed;
                    F_entrprev = p_f_entrprev;
                }

                /// <summary>
                /// Not set by either constructor, so it stays null until assigned.
                /// </summary>
                public int? Capitulo { get; set; }
                public int? N_lin { get; set; }
                public string Gaart_cod { get; set; }
                public string Descrip { get; set; }
                public string Gaalmnom_cod { get; set; }
                public decimal C_uni1 { get; set; }
                public decimal? Pr_precio { get; set; }
                public decimal? Pj_dtomed { get; set; }
                public DateTime? F_entrprev { get; set; }
            }
        }
    }
}
