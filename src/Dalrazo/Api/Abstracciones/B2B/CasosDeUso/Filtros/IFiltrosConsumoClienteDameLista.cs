namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the customer's consumption list.</summary>
public interface IFiltrosConsumoClienteDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string campo, Filtro.OtrosCamposLista[]? otros, string descripcion, Filtro.FiltrosConsumosTipo tipo, int? n_digitos, int? n_decim, string? campo_pad, Filtro.FiltrosConsumosFormato formato, float? valorMaximo, Filtro.Valor[]? valores)
        {
            public string Campo => campo;
            public OtrosCamposLista[]? OtrosCampos => otros;
            public string Descripcion => descripcion;
            public FiltrosConsumosTipo Tipo => tipo;
            public int? N_digitos => n_digitos;
            public int? N_decim => n_decim;
            public string? Campo_pad => campo_pad;
            public FiltrosConsumosFormato Formato => formato;
            public float? ValorMaximo => valorMaximo;
            public Valor[]? Valores => valores;

            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosConsumoTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosConsumoTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, Where = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosConsumosTipo { Texto, Numero, Importe, Porcentaje, Fecha, Text = Texto, Select = Numero, MultipleDateRangePicker = Fecha }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosConsumosFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, DropdownBusquedaRapida = Lista, DropdownBusquedaRapidaConMasElementos = Lista_paginada, Dropdown = Lista, Busqueda = Lista_paginada, Ninguno = Desde_hasta }
        }
    }
}
