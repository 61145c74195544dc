/*
 * Adapts the line-validation use case for updating an offer-chapter line to controller types. The
 * controller's field enum is translated into the use-case Campo by an explicit switch that throws
 * ParametrosIncorrectosException for unknown values. The Ejecuta extension passes every identifier
 * and value through and returns the use-case Linea. DeModeloDeCasoDeUso turns such a Linea into
 * the serializable response model.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    /// <summary>
    /// Non-static class exposing only a static mapper. The four mapped members are the ones the
    /// switch names.
    /// </summary>
    public class ValidacionesActualizaLineaCapituloOfertaVentaCampoExtensiones
    {
        /// <summary>
        /// Maps by member name. Any controller value without a case, including an integer cast into
        /// the enum, throws ParametrosIncorrectosException before the use case is called.
        /// </summary>
        public static IValidacionesActualizaLineaCapituloOfertaVenta.Campo AModeloDeCasoDeUso(ValidacionesActualizaLineaCapituloOfertaVentaCampo p_valor)
        {
            switch (p_valor)
            {
                case ValidacionesActualizaLineaCapituloOfertaVentaCampo.Gaart_cod:
                    return IValidacionesActualizaLineaCapituloOfertaVenta.Campo.Gaart_cod;
                case ValidacionesActualizaLineaCapituloOfertaVentaCampo.F_entrprev:
                    return IValidacionesActualizaLineaCapituloOfertaVenta.Campo.F_entrprev;
                case ValidacionesActualizaLineaCapituloOfertaVentaCampo.C_uni1:
                    return IValidacionesActualizaLineaCapituloOfertaVenta.Campo.C_uni1;
                case ValidacionesActualizaLineaCapituloOfertaVentaCampo.Pr_precio:
                    return IValidacionesActualizaLineaCapituloOfertaVenta.Campo.Pr_precio;
                default:
                    throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
            }
        }
    }

    /// <summary>
    /// Response shape of the validated line: everything but Capitulo is nullable, so the use case
    /// may return a partial line.
    /// </summary>
    [DataContract(Name = "ValidacionesActualizaLineaCapituloOfertaVentaOkLinea")]
    public class ValidacionesActualizaLineaCapituloOfertaVentaOkLinea
    {
        #region Construcción
        /// <summary>
        /// Stores its arguments as given, with no checks or defaults.
        /// </summary>
        public ValidacionesActualizaLineaCapituloOfertaVentaOkLinea(
            int p_capitulo,
            int? p_n_lin,
            string? p_gaart_cod,
            string? p_descrip,
            decimal? p_c_uni1,
            decimal? p_pr_precio,
            DateTime? p_f_entrprev)
        {
            this.Capitulo = p_capitulo;
            this.N_lin = p_n_lin;
            this.Gaart_cod = p_gaart_cod;
            this.Descrip = p_descrip;
            this.C_uni1 = p_c_uni1;
            this.Pr_precio = p_pr_precio;
            this.F_entrprev = p_f_entrprev;
        }
        #endregion
        #region Propiedades públicas
        /// <summary>
        /// Non-nullable, so every returned line belongs to a chapter, even when N_lin is null.
        /// </summary>
        public int Capitulo { get; init; }

        public int? N_lin { get; init; }

        public string? Gaart_cod { get; init; }

        public string? Descrip { get; init; }

        public decimal? C_uni1 { get; init; }

        public decimal? Pr_precio { get; init; }

        /// <summary>
        /// ConversorDate writes this date, and a null value is still allowed.
        /// </summary>
        [JsonConverter(typeof(Dalrazo.Jsons.Conversores.ConversorDate))]
        public DateTime? F_entrprev { get; init; }
        #endregion

        #region Operadores
        /// <summary>
        /// Null in gives null out, and otherwise each field is copied one to one. Nothing in
        /// Ejecuta below calls this; the caller converts its result.
        /// </summary>
        public static ValidacionesActualizaLineaCapituloOfertaVentaOkLinea? DeModeloDeCasoDeUso(IValidacionesActualizaLineaCapituloOfertaVenta.Linea? p_valor)
        {
            if (p_valor == null)
                return null;
            return new ValidacionesActualizaLineaCapituloOfertaVentaOkLinea(
                p_valor.Capitulo,
                p_valor.N_lin,
                p_valor.Gaart_cod,
                p_valor.Descrip,
                p_valor.C_uni1,
                p_valor.Pr_precio,
                p_valor.F_entrprev);
        }
        #endregion
    }

    public static class ValidacionesActualizaLineaCapituloOfertaVentaExtensiones
    {
        #region Métodos públicos
        /// <summary>
        /// Unlike the returned line, quantity and price are non-nullable here while date, article
        /// and description may be null. N_lin identifies the existing line being updated.
        /// </summary>
        public static IValidacionesActualizaLineaCapituloOfertaVenta.Linea Ejecuta(
            this IValidacionesActualizaLineaCapituloOfertaVenta p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggofetip_cod,
            int p_n_ofe,
            int p_n_revision,
            int p_capitulo,
            int p_n_lin,
            ValidacionesActualizaLineaCapituloOfertaVentaCampo p_campo,
            string? p_gaart_cod,
            string? p_descrip,
            DateTime? p_f_entrprev,
            decimal p_c_uni1,
            decimal p_pr_precio)
        {
            // Only p_campo is transformed. The mapper can throw ParametrosIncorrectosException,
            // and it does so before the use case is reached.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggofetip_cod,
                p_n_ofe,
                p_n_revision,
                p_capitulo,
                p_n_lin,
                ValidacionesActualizaLineaCapituloOfertaVentaCampoExtensiones.AModeloDeCasoDeUso(p_campo),
                p_gaart_cod,
                p_descrip,
                p_f_entrprev,
                p_c_uni1,
                p_pr_precio);
        }
        #endregion
    }
}
