/*
 * Builds the API response shape of a sales offer from the use-case model
 * IOfertasVentaValida.Oferta as a three-level tree of offer, chapters and lines. Each level has an
 * AModeloDeRespuesta that copies its fields one to one and calls the next level's converter on
 * each child, so one call on the top level converts the whole tree. A null input at any level
 * yields null, and a null child array stays null rather than becoming empty. DeModeloDeCasoDeUso
 * at each level only forwards to AModeloDeRespuesta. All properties are init-only, so values are
 * fixed once built.
 */
using System.Runtime.Serialization;
using System.Text.Json.Serialization;
using Dalrazo.CasosDeUso.Excepciones;
using Dalrazo.Jsons.Conversores;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta;

[DataContract(Name = nameof(Oferta))]
public class Oferta
{
    public Oferta(string p_ggofetip_cod, string p_ggofetip_des, int? p_n_ofe, int p_ggclipr_cod, string p_ggclipr_nom, DateTime p_f_ofe, string p_ggestado_cod, string p_ggestado_des, string p_su_ref_ofe, string p_comentario, Oferta.OfertaCapitulo[] p_capitulos)
    {
        this.Ggofetip_cod = p_ggofetip_cod;
        this.Ggofetip_des = p_ggofetip_des;
        this.N_ofe = p_n_ofe;
        this.Ggclipr_cod = p_ggclipr_cod;
        this.Ggclipr_nom = p_ggclipr_nom;
        this.F_ofe = p_f_ofe;
        this.Ggestado_cod = p_ggestado_cod;
        this.Ggestado_des = p_ggestado_des;
        this.Su_ref_ofe = p_su_ref_ofe;
        this.Comentario = p_comentario;
        this.Capitulos = p_capitulos;
    }

    public string Ggofetip_cod { get; init; }

    public string Ggofetip_des { get; init; }

    /// <summary>
    /// Nullable, unlike the customer code Ggclipr_cod, so an offer can be returned without a
    /// number.
    /// </summary>
    public int? N_ofe { get; init; }

    public int Ggclipr_cod { get; init; }

    public string Ggclipr_nom { get; init; }

    /// <summary>
    /// F_ofe is written and read through ConversorDate rather than the serializer's default
    /// DateTime handling; F_entrprev in the line type uses the same converter.
    /// </summary>
    [JsonConverter(typeof(ConversorDate))]
    public DateTime F_ofe { get; init; }

    public string Ggestado_cod { get; init; }

    public string Ggestado_des { get; init; }

    public string Su_ref_ofe { get; init; }

    public string Comentario { get; init; }

    public Oferta.OfertaCapitulo[] Capitulos { get; init; }

    /// <summary>
    /// Copies the ten scalar fields in constructor order and maps Capitulos element by element
    /// through OfertaCapitulo.AModeloDeRespuesta; an offer with two chapters of three lines each
    /// makes two chapter calls and six line calls.
    /// </summary>
    public static Oferta AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta p_valor)
    {
        // The null check on Capitulos keeps Select from throwing on a null array; a null chapter
        // inside the array becomes a null element, since the chapter converter returns null for
        // it.
        if (p_valor is not null)
            return new Oferta(p_valor.Ggofetip_cod, p_valor.Ggofetip_des, p_valor.N_ofe, p_valor.Ggclipr_cod, p_valor.Ggclipr_nom, p_valor.F_ofe, p_valor.Ggestado_cod, p_valor.Ggestado_des, p_valor.Su_ref_ofe, p_valor.Comentario, p_valor.Capitulos is not null ? p_valor.Capitulos.Select(p_valor_Capitulos_sub => Oferta.OfertaCapitulo.AModeloDeRespuesta(p_valor_Capitulos_sub)).ToArray() : default);
        else
            return default;
    }

    /// <summary>
    /// Alias with the opposite name direction; it adds nothing over AModeloDeRespuesta.
    /// </summary>
    public static Oferta DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta p_valor)
    {
        return Oferta.AModeloDeRespuesta(p_valor);
    }

    /// <summary>
    /// The contract name prefixes the enclosing type's name, so this nested class does not carry
    /// the bare contract name OfertaCapitulo.
    /// </summary>
    [DataContract(Name = "OfertaOfertaCapitulo")]
    public class OfertaCapitulo
    {
        public OfertaCapitulo(int? p_capitulo, string p_descrip, Oferta.OfertaCapitulo.OfertaCapituloLinea[] p_lineas)
        {
            this.Capitulo = p_capitulo;
            this.Descrip = p_descrip;
            this.Lineas = p_lineas;
        }

        public int? Capitulo { get; init; }

        public string Descrip { get; init; }

        public Oferta.OfertaCapitulo.OfertaCapituloLinea[] Lineas { get; init; }

        public static Oferta.OfertaCapitulo AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta.OfertaCapitulo p_valor)
        {
            // Same pattern as the offer level: a null Lineas array stays null, and each line goes
            // through OfertaCapituloLinea.AModeloDeRespuesta.
            if (p_valor is not null)
                return new Oferta.OfertaCapitulo(p_valor.Capitulo, p_valor.Descrip, p_valor.Lineas is not null ? p_valor.Lineas.Select(p_valor_Lineas_sub => Oferta.OfertaCapitulo.OfertaCapituloLinea.AModeloDeRespuesta(p_valor_Lineas_sub)).ToArray() : default);
            else
                return default;
        }

        public static Oferta.OfertaCapitulo DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta.OfertaCapitulo p_valor)
        {
            return Oferta.OfertaCapitulo.AModeloDeRespuesta(p_valor);
        }

        /// <summary>
        /// The contract name joins both enclosing type names, keeping the line type's name distinct
        /// from the bare class name.
        /// </summary>
        [DataContract(Name = "OfertaOfertaCapituloOfertaCapituloLinea")]
        public class OfertaCapituloLinea
        {
            public OfertaCapituloLinea(int? p_n_lin, string p_gaart_cod, string p_descrip, string p_gaalmnom_cod, string p_gaalmnom_des, decimal p_c_uni1, decimal? p_pr_precio, decimal? p_pj_dtomed, DateTime? p_f_entrprev)
            {
                this.N_lin = p_n_lin;
                this.Gaart_cod = p_gaart_cod;
                this.Descrip = p_descrip;
                this.Gaalmnom_cod = p_gaalmnom_cod;
                this.Gaalmnom_des = p_gaalmnom_des;
                this.C_uni1 = p_c_uni1;
                this.Pr_precio = p_pr_precio;
                this.Pj_dtomed = p_pj_dtomed;
                this.F_entrprev = p_f_entrprev;
            }

            public int? N_lin { get; init; }

            public string Gaart_cod { get; init; }

            public string Descrip { get; init; }

            public string Gaalmnom_cod { get; init; }

            public string Gaalmnom_des { get; init; }

            /// <summary>
            /// C_uni1 is the only non-nullable number in a line, so it always carries a value,
            /// while Pr_precio, Pj_dtomed and F_entrprev may be null.
            /// </summary>
            public decimal C_uni1 { get; init; }

            public decimal? Pr_precio { get; init; }

            public decimal? Pj_dtomed { get; init; }

            [JsonConverter(typeof(ConversorDate))]
            public DateTime? F_entrprev { get; init; }

            /// <summary>
            /// Leaf of the tree: copies the nine fields directly with no further conversion, and
            /// returns null for a null line.
            /// </summary>
            public static Oferta.OfertaCapitulo.OfertaCapituloLinea AModeloDeRespuesta(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta.OfertaCapitulo.OfertaCapituloLinea p_valor)
            {
                if (p_valor is not null)
                    return new Oferta.OfertaCapitulo.OfertaCapituloLinea(p_valor.N_lin, p_valor.Gaart_cod, p_valor.Descrip, p_valor.Gaalmnom_cod, p_valor.Gaalmnom_des, p_valor.C_uni1, p_valor.Pr_precio, p_valor.Pj_dtomed, p_valor.F_entrprev);
                else
                    return default;
            }

            public static Oferta.OfertaCapitulo.OfertaCapituloLinea DeModeloDeCasoDeUso(Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta.IOfertasVentaValida.Oferta.OfertaCapitulo.OfertaCapituloLinea p_valor)
            {
                return Oferta.OfertaCapitulo.OfertaCapituloLinea.AModeloDeRespuesta(p_valor);
            }
        }
    }
}
