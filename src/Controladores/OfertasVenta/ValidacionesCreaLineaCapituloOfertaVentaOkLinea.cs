/*
 * Defines the response shape for one Linea from IValidacionesCreaLineaCapituloOfertaVenta. It is
 * copied field by field through a single static converter, DeModeloDeCasoDeUso.
 */
using Macross.Json.Extensions;
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using Dalrazo.Jsons.Conversores;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Text.Json.Serialization;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    [DataContract(Name = "ValidacionesCreaLineaCapituloOfertaVentaOkLinea")]
    public class ValidacionesCreaLineaCapituloOfertaVentaOkLinea
    {
        /// <summary>
        /// Capitulo is the only non-nullable value; every other field, N_lin included, can be null.
        /// </summary>
        public int Capitulo { get; init; }

        public int? N_lin { get; init; }

        public string Gaart_cod { get; init; }

        public string Descrip { get; init; }

        public decimal? C_uni1 { get; init; }

        public decimal? Pr_precio { get; init; }

        /// <summary>
        /// F_entrprev is written and read through ConversorDate, not the default DateTime handling
        /// of System.Text.Json.
        /// </summary>
        [JsonConverter(typeof(ConversorDate))]
        public DateTime? F_entrprev { get; init; }

        public ValidacionesCreaLineaCapituloOfertaVentaOkLinea(int p_capitulo, int? p_n_lin, string p_gaart_cod, string p_descrip, decimal? p_c_uni1, decimal? p_pr_precio, DateTime? p_f_entrprev)
        {
            Capitulo = p_capitulo;
            N_lin = p_n_lin;
            Gaart_cod = p_gaart_cod;
            Descrip = p_descrip;
            C_uni1 = p_c_uni1;
            Pr_precio = p_pr_precio;
            F_entrprev = p_f_entrprev;
        }

        /// <summary>
        /// Returns null for a null source. Otherwise each of the seven values is copied as it is,
        /// so a null in the source stays null here.
        /// </summary>
        public static ValidacionesCreaLineaCapituloOfertaVentaOkLinea DeModeloDeCasoDeUso(IValidacionesCreaLineaCapituloOfertaVenta.Linea p_valor)
        {
            return null != p_valor ?
                new ValidacionesCreaLineaCapituloOfertaVentaOkLinea(
                    p_capitulo: p_valor.Capitulo,
                    p_n_lin: p_valor.N_lin,
                    p_gaart_cod: p_valor.Gaart_cod,
                    p_descrip: p_valor.Descrip,
                    p_c_uni1: p_valor.C_uni1,
                    p_pr_precio: p_valor.Pr_precio,
                    p_f_entrprev: p_valor.F_entrprev) :
                null;
        }
    }
}
