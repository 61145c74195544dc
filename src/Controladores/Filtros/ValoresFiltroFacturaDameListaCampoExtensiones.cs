/*
 * Converts ValoresFiltroFacturaDameListaCampo, the field chosen at the controller, into
 * IValoresFiltroFacturaDameLista.Campo, which the use case expects. Two overloads share one table
 * of eight name-to-name cases. The non-nullable overload is used by
 * ValoresFiltroFacturaDameListaExtensiones.Ejecuta before it calls the use case. The nullable
 * overload maps an absent value to null, so only a present but unknown value is rejected.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public class ValoresFiltroFacturaDameListaCampoExtensiones
    {
        /// <summary>
        /// Matches by name, not by number: Rsocial_cod becomes Campo.Rsocial_cod even if the two
        /// enums give it different integers. When a member is added to the controller enum, a case
        /// must be added here and in the nullable overload, or that member falls to the default.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroFacturaDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroFacturaDameListaCampo p_valor)
        {
            switch (p_valor)
            {
                case ValoresFiltroFacturaDameListaCampo.ClasifCli1: return IValoresFiltroFacturaDameLista.Campo.ClasifCli1;
                case ValoresFiltroFacturaDameListaCampo.ClasifCli2: return IValoresFiltroFacturaDameLista.Campo.ClasifCli2;
                case ValoresFiltroFacturaDameListaCampo.ClasifCli3: return IValoresFiltroFacturaDameLista.Campo.ClasifCli3;
                case ValoresFiltroFacturaDameListaCampo.Factutipo_cod: return IValoresFiltroFacturaDameLista.Campo.Factutipo_cod;
                case ValoresFiltroFacturaDameListaCampo.N_factura: return IValoresFiltroFacturaDameLista.Campo.N_factura;
                case ValoresFiltroFacturaDameListaCampo.Ggclipr_cod: return IValoresFiltroFacturaDameLista.Campo.Ggclipr_cod;
                case ValoresFiltroFacturaDameListaCampo.Gvagente_cod: return IValoresFiltroFacturaDameLista.Campo.Gvagente_cod;
                case ValoresFiltroFacturaDameListaCampo.Rsocial_cod: return IValoresFiltroFacturaDameLista.Campo.Rsocial_cod;
                // Reached by any value with no case, for example an integer cast to the enum that
                // matches no declared member, and reports it as ParametrosIncorrectosException.
                default: throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Chosen only when the argument is typed nullable. The compiler prefers the overload above
        /// for a plain value.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroFacturaDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroFacturaDameListaCampo? p_valor)
        {
            // For example, null returns null, while Gvagente_cod returns Campo.Gvagente_cod
            // wrapped as nullable.
            if (!p_valor.HasValue) return null;
            switch (p_valor.Value)
            {
                case ValoresFiltroFacturaDameListaCampo.ClasifCli1: return IValoresFiltroFacturaDameLista.Campo.ClasifCli1;
                case ValoresFiltroFacturaDameListaCampo.ClasifCli2: return IValoresFiltroFacturaDameLista.Campo.ClasifCli2;
                case ValoresFiltroFacturaDameListaCampo.ClasifCli3: return IValoresFiltroFacturaDameLista.Campo.ClasifCli3;
                case ValoresFiltroFacturaDameListaCampo.Factutipo_cod: return IValoresFiltroFacturaDameLista.Campo.Factutipo_cod;
                case ValoresFiltroFacturaDameListaCampo.N_factura: return IValoresFiltroFacturaDameLista.Campo.N_factura;
                case ValoresFiltroFacturaDameListaCampo.Ggclipr_cod: return IValoresFiltroFacturaDameLista.Campo.Ggclipr_cod;
                case ValoresFiltroFacturaDameListaCampo.Gvagente_cod: return IValoresFiltroFacturaDameLista.Campo.Gvagente_cod;
                case ValoresFiltroFacturaDameListaCampo.Rsocial_cod: return IValoresFiltroFacturaDameLista.Campo.Rsocial_cod;
                default: throw new ParametrosIncorrectosException();
            }
        }
    }
}
