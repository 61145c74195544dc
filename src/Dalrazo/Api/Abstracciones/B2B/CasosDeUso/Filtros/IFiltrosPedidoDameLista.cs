namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the sales orders list.</summary>
public interface IFiltrosPedidoDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string v_campo, Filtro.OtrosCamposLista[]? v_otrosCampos, string v_descripcion, Filtro.FiltrosPedidoTipo v_tipo, int? v_n_digitos, int? v_n_decim, string? v_ind_filtro, Filtro.FiltrosPedidoFormato v_formato, float? v_unidadLista, Filtro.Valor[]? v_valores)
        {
            public string Campo => v_campo;
            public OtrosCamposLista[]? OtrosCampos => v_otrosCampos;
            public string Descripcion => v_descripcion;
            public FiltrosPedidoTipo Tipo => v_tipo;
            public int? N_digitos => v_n_digitos;
            public int? N_decim => v_n_decim;
            public string? Campo_pad => v_ind_filtro;
            public FiltrosPedidoFormato Formato => v_formato;
            public float? ValorMaximo => v_unidadLista;
            public Valor[]? Valores => v_valores;

            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosPedidoTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosPedidoTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosPedidoTipo { Texto, Numero, Importe, Porcentaje, Fecha, Alfanumerico = Texto, Numerico = Numero, BusquedaDoblePorFecha = Fecha }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosPedidoFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, Combo = Lista_seleccion_unica, ListaConBotonMostrar = Lista_paginada, ListaConBotonMostrarTipoIncremental20 = Lista, ListaConBotonMostrarTipoIncremental40 = Lista_paginada, ListaDeterminada = Lista, Ninguno = Desde_hasta }
        }
    }
}
