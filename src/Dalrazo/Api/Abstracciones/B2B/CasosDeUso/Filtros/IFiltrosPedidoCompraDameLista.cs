namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the purchase orders list.</summary>
public interface IFiltrosPedidoCompraDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos, string Descripcion, Filtro.FiltrosPedidoTipo Tipo, int? N_digitos = null, int? N_decim = null, string? Campo_pad = null, Filtro.FiltrosPedidoFormato Formato = default, float? ValorMaximo = null, Filtro.Valor[]? valores = null)
        {
            public Valor[]? Valores => valores;

            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosPedidoTipoOtros Tipo, int N_digitos, int N_decimales = 0)
            {
                public enum FiltrosPedidoTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosPedidoTipo { Texto, Numero, Importe, Porcentaje, Fecha }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosPedidoFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, BusquedaRapida_Lista = Lista, BusquedaRapida_Combo = Lista_paginada, MarcaDiscriminacion = Lista_seleccion_unica, Baja_Linea = Lista_paginada, Linea = Libre }
        }
    }
}
