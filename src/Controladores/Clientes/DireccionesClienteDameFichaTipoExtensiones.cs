// ** INICIO ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces
// ** FIN ZONA DE IMPLEMENTACION ** // $bookmark-NameSpaces

namespace Dalrazo.Api.Modulo.B2B.Controladores.Clientes
{
    using CasosDeUso = Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Clientes.IDireccionesClienteDameFicha;
    /// <summary>
    /// The class is not static, so these are plain static helpers called by name rather than
    /// extension methods. DireccionesClienteDameFichaExtensiones calls the non-nullable overload.
    /// </summary>
    public class DireccionesClienteDameFichaTipoExtensiones
    {
        /// <summary>
        /// Maps by meaning: Soc to Sociedad, Fac to Facturacion and Env to Envio. Any other value,
        /// such as an integer cast to the enum, throws ParametrosIncorrectosException.
        /// </summary>
        public static CasosDeUso.Tipo AModeloDeCasoDeUso(DireccionesClienteDameFichaTipo p_valor)
        {
            return p_valor switch
            {
                DireccionesClienteDameFichaTipo.Soc => CasosDeUso.Tipo.Sociedad,
                DireccionesClienteDameFichaTipo.Fac => CasosDeUso.Tipo.Facturacion,
                DireccionesClienteDameFichaTipo.Env => CasosDeUso.Tipo.Envio,
                _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }

        public static CasosDeUso.Tipo? AModeloDeCasoDeUso(DireccionesClienteDameFichaTipo? p_valor)
        {
            // Null maps to a null use-case Tipo instead of throwing, which is the only difference
            // from the non-nullable overload.
            if (p_valor is null) return default;

            return p_valor switch
            {
                DireccionesClienteDameFichaTipo.Soc => CasosDeUso.Tipo.Sociedad,
                DireccionesClienteDameFichaTipo.Fac => CasosDeUso.Tipo.Facturacion,
                DireccionesClienteDameFichaTipo.Env => CasosDeUso.Tipo.Envio,
                _ => throw new Dalrazo.CasosDeUso.Excepciones.ParametrosIncorrectosException()
            };
        }

    }

}
