/*
 * Adapts the line-validation use case for creating an offer-chapter line. The controller field
 * enum is mapped to the use-case Campo, and every other argument is passed unchanged. This mirrors
 * the update variant, except that no line number is sent because the line does not exist yet.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.OfertasVenta;
using System;
using System.Runtime.CompilerServices;

namespace Dalrazo.Api.Modulo.B2B.Controladores.OfertasVenta
{
    /// <summary>
    /// Four explicit cases, and any other value throws ParametrosIncorrectosException.
    /// </summary>
    public class ValidacionesCreaLineaCapituloOfertaVentaCampoExtensiones
    {
        /// <summary>
        /// Matching is by name, so adding a member to either enum requires a new case here.
        /// </summary>
        public static IValidacionesCreaLineaCapituloOfertaVenta.Campo AModeloDeCasoDeUso(ValidacionesCreaLineaCapituloOfertaVentaCampo p_valor)
        {
            switch (p_valor)
            {
                case ValidacionesCreaLineaCapituloOfertaVentaCampo.Gaart_cod:
                    return IValidacionesCreaLineaCapituloOfertaVenta.Campo.Gaart_cod;
                case ValidacionesCreaLineaCapituloOfertaVentaCampo.F_entrprev:
                    return IValidacionesCreaLineaCapituloOfertaVenta.Campo.F_entrprev;
                case ValidacionesCreaLineaCapituloOfertaVentaCampo.C_uni1:
                    return IValidacionesCreaLineaCapituloOfertaVenta.Campo.C_uni1;
                case ValidacionesCreaLineaCapituloOfertaVentaCampo.Pr_precio:
                    return IValidacionesCreaLineaCapituloOfertaVenta.Campo.Pr_precio;
                default:
                    throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException();
            }
        }
    }

    public static class ValidacionesCreaLineaCapituloOfertaVentaExtensiones
    {
        #region Métodos públicos
        /// <summary>
        /// Quantity and price are required decimals. Date, article and description may be null.
        /// </summary>
        public static IValidacionesCreaLineaCapituloOfertaVenta.Linea Ejecuta(
            this IValidacionesCreaLineaCapituloOfertaVenta p_casoDeUso,
            string p_empgrupo_cod,
            string p_emp_cod,
            string p_ggofetip_cod,
            int p_n_ofe,
            int p_n_revision,
            int p_capitulo,
            ValidacionesCreaLineaCapituloOfertaVentaCampo p_campo,
            string? p_gaart_cod,
            string? p_descrip,
            DateTime? p_f_entrprev,
            decimal p_c_uni1,
            decimal p_pr_precio)
        {
            // The field conversion runs first, so an unknown p_campo throws before the use case is
            // invoked. The use-case Linea comes back unchanged.
            return p_casoDeUso.Ejecuta(
                p_empgrupo_cod,
                p_emp_cod,
                p_ggofetip_cod,
                p_n_ofe,
                p_n_revision,
                p_capitulo,
                ValidacionesCreaLineaCapituloOfertaVentaCampoExtensiones.AModeloDeCasoDeUso(p_campo),
                p_gaart_cod,
                p_descrip,
                p_f_entrprev,
                p_c_uni1,
                p_pr_precio);
        }
        #endregion
    }
}
