/*
 * Converts the controller's field selector ValoresFiltroConsumoClienteDameListaCampo into the
 * Campo enum nested in IValoresFiltroConsumoClienteDameLista, which the use case expects. Both
 * overloads use the same member-by-member table. The nullable overload also lets an absent value
 * pass through as null. ValoresFiltroConsumoClienteDameListaExtensiones.Ejecuta calls the
 * non-nullable overload before it calls the use case, so an unmapped field is rejected before the
 * use case is reached.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public class ValoresFiltroConsumoClienteDameListaCampoExtensiones
    {
        /// <summary>
        /// Maps by member name, not by numeric value, so ClasifProd3 becomes Campo.ClasifProd3
        /// whatever integer each enum gives it. A member added to the controller enum needs its own
        /// case here, or it falls through to the default.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroConsumoClienteDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroConsumoClienteDameListaCampo p_valor)
        {
            switch (p_valor)
            {
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd1: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd1;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd2: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd2;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd3: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd3;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd4: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd4;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd5: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd5;
                case ValoresFiltroConsumoClienteDameListaCampo.Gaart_cod: return IValoresFiltroConsumoClienteDameLista.Campo.Gaart_cod;
                // Any value with no case, such as an integer cast to the enum that matches no
                // declared member, raises ParametrosIncorrectosException instead of sending a
                // wrong field on.
                default: throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Same table as the overload above. The compiler picks this one only when the argument's
        /// static type is nullable.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroConsumoClienteDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroConsumoClienteDameListaCampo? p_valor)
        {
            // A missing selector returns null instead of throwing, so only a present but unmapped
            // value is treated as an error.
            if (!p_valor.HasValue) return null;
            switch (p_valor.Value)
            {
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd1: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd1;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd2: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd2;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd3: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd3;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd4: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd4;
                case ValoresFiltroConsumoClienteDameListaCampo.ClasifProd5: return IValoresFiltroConsumoClienteDameLista.Campo.ClasifProd5;
                case ValoresFiltroConsumoClienteDameListaCampo.Gaart_cod: return IValoresFiltroConsumoClienteDameLista.Campo.Gaart_cod;
                default: throw new ParametrosIncorrectosException();
            }
        }
    }
}
