/*
 * Converts ValoresFiltroFacturaCompraDameListaCampo, the field chosen at the controller, into
 * IValoresFiltroFacturaCompraDameLista.Campo for the use case. The non-nullable overload is the
 * one ValoresFiltroFacturaCompraDameListaExtensiones.Ejecuta uses. The nullable overload repeats
 * the same table and lets null pass through.
 */
using Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;
using Dalrazo.CasosDeUso.Excepciones;
// Autogenerado

namespace Dalrazo.Api.Modulo.B2B.Controladores.Filtros
{
    public class ValoresFiltroFacturaCompraDameListaCampoExtensiones
    {
        /// <summary>
        /// Each case pairs members of the same name, for example N_factura to Campo.N_factura, so
        /// the numeric values of the two enums do not need to agree. A new controller member needs
        /// a matching case here.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroFacturaCompraDameLista.Campo AModeloDeCasoDeUso(ValoresFiltroFacturaCompraDameListaCampo p_valor)
        {
            switch (p_valor)
            {
                case ValoresFiltroFacturaCompraDameListaCampo.ClasifPro1: return IValoresFiltroFacturaCompraDameLista.Campo.ClasifPro1;
                case ValoresFiltroFacturaCompraDameListaCampo.ClasifPro2: return IValoresFiltroFacturaCompraDameLista.Campo.ClasifPro2;
                case ValoresFiltroFacturaCompraDameListaCampo.ClasifPro3: return IValoresFiltroFacturaCompraDameLista.Campo.ClasifPro3;
                case ValoresFiltroFacturaCompraDameListaCampo.Factutipo_cod: return IValoresFiltroFacturaCompraDameLista.Campo.Factutipo_cod;
                case ValoresFiltroFacturaCompraDameListaCampo.N_factura: return IValoresFiltroFacturaCompraDameLista.Campo.N_factura;
                // An undeclared value, such as an integer cast to the enum, raises
                // ParametrosIncorrectosException instead of being mapped to some other field.
                default: throw new ParametrosIncorrectosException();
            }
        }

        /// <summary>
        /// Selected by overload resolution only for a nullable argument. A non-nullable argument
        /// binds to the overload above.
        /// </summary>
        public static Abstracciones.B2B.CasosDeUso.Filtros.IValoresFiltroFacturaCompraDameLista.Campo? AModeloDeCasoDeUso(ValoresFiltroFacturaCompraDameListaCampo? p_valor)
        {
            // Null means no field was supplied and returns null; only a present value with no case
            // throws.
            if (!p_valor.HasValue) return null;
            switch (p_valor.Value)
            {
                case ValoresFiltroFacturaCompraDameListaCampo.ClasifPro1: return IValoresFiltroFacturaCompraDameLista.Campo.ClasifPro1;
                case ValoresFiltroFacturaCompraDameListaCampo.ClasifPro2: return IValoresFiltroFacturaCompraDameLista.Campo.ClasifPro2;
                case ValoresFiltroFacturaCompraDameListaCampo.ClasifPro3: return IValoresFiltroFacturaCompraDameLista.Campo.ClasifPro3;
                case ValoresFiltroFacturaCompraDameListaCampo.Factutipo_cod: return IValoresFiltroFacturaCompraDameLista.Campo.Factutipo_cod;
                case ValoresFiltroFacturaCompraDameListaCampo.N_factura: return IValoresFiltroFacturaCompraDameLista.Campo.N_factura;
                default: throw new ParametrosIncorrectosException();
            }
        }
    }
}
