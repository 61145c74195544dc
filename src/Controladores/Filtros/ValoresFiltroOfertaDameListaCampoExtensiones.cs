/*
 * Converts ValoresFiltroOfertaDameListaCampo, the field chosen at the controller, into
 * IValoresFiltroOfertaDameLista.Campo, which the use case expects. The two overloads repeat one
 * table of nine name-to-name cases. ValoresFiltroOfertaDameListaExtensiones.Ejecuta calls the
 * non-nullable overload before the use case runs. The nullable overload lets a missing field
 * through as null and throws only for a present value that has no case.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public class ValoresFiltroOfertaDameListaCampoExtensiones
    {
        /// <summary>
        /// Pairs members by name, so Ggofetip_cod maps to Campo.Ggofetip_cod whatever integers the
        /// two enums give it. Adding a member to the controller enum means adding a case here and
        /// in the nullable overload; otherwise requests for it fail at the default.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroOfertaDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroOfertaDameListaCampo p_valor)
        {
            switch (p_valor)
            {
                case ValoresFiltroOfertaDameListaCampo.ClasifCli1: return IValoresFiltroOfertaDameLista.Campo.ClasifCli1;
                case ValoresFiltroOfertaDameListaCampo.ClasifCli2: return IValoresFiltroOfertaDameLista.Campo.ClasifCli2;
                case ValoresFiltroOfertaDameListaCampo.ClasifCli3: return IValoresFiltroOfertaDameLista.Campo.ClasifCli3;
                case ValoresFiltroOfertaDameListaCampo.Ggclipr_cod: return IValoresFiltroOfertaDameLista.Campo.Ggclipr_cod;
                case ValoresFiltroOfertaDameListaCampo.Rsocial_cod: return IValoresFiltroOfertaDameLista.Campo.Rsocial_cod;
                case ValoresFiltroOfertaDameListaCampo.Ggestado_cod: return IValoresFiltroOfertaDameLista.Campo.Ggestado_cod;
                case ValoresFiltroOfertaDameListaCampo.Ggofetip_cod: return IValoresFiltroOfertaDameLista.Campo.Ggofetip_cod;
                case ValoresFiltroOfertaDameListaCampo.N_ofe: return IValoresFiltroOfertaDameLista.Campo.N_ofe;
                case ValoresFiltroOfertaDameListaCampo.Gvagente_cod: return IValoresFiltroOfertaDameLista.Campo.Gvagente_cod;
                // Any value outside the listed cases, such as an integer cast to the enum that
                // matches no declared member, raises ParametrosIncorrectosException instead of
                // picking some other field.
                default: throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Used only when the argument's static type is nullable; a plain enum argument binds to
        /// the overload above.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroOfertaDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroOfertaDameListaCampo? p_valor)
        {
            // For example, null returns null, while N_ofe returns Campo.N_ofe as a nullable value.
            if (!p_valor.HasValue) return null;
            switch (p_valor.Value)
            {
                case ValoresFiltroOfertaDameListaCampo.ClasifCli1: return IValoresFiltroOfertaDameLista.Campo.ClasifCli1;
                case ValoresFiltroOfertaDameListaCampo.ClasifCli2: return IValoresFiltroOfertaDameLista.Campo.ClasifCli2;
                case ValoresFiltroOfertaDameListaCampo.ClasifCli3: return IValoresFiltroOfertaDameLista.Campo.ClasifCli3;
                case ValoresFiltroOfertaDameListaCampo.Ggclipr_cod: return IValoresFiltroOfertaDameLista.Campo.Ggclipr_cod;
                case ValoresFiltroOfertaDameListaCampo.Rsocial_cod: return IValoresFiltroOfertaDameLista.Campo.Rsocial_cod;
                case ValoresFiltroOfertaDameListaCampo.Ggestado_cod: return IValoresFiltroOfertaDameLista.Campo.Ggestado_cod;
                case ValoresFiltroOfertaDameListaCampo.Ggofetip_cod: return IValoresFiltroOfertaDameLista.Campo.Ggofetip_cod;
                case ValoresFiltroOfertaDameListaCampo.N_ofe: return IValoresFiltroOfertaDameLista.Campo.N_ofe;
                case ValoresFiltroOfertaDameListaCampo.Gvagente_cod: return IValoresFiltroOfertaDameLista.Campo.Gvagente_cod;
                default: throw new ParametrosIncorrectosException();
            }
        }
    }
}
