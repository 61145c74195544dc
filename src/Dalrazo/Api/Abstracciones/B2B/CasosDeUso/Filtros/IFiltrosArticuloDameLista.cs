namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the articles list.</summary>
public interface IFiltrosArticuloDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos, string Descripcion, Filtro.FiltrosArticuloTipo Tipo, int? N_digitos, int? N_decim, string? Campo_pad, Filtro.FiltrosArticuloFormato Formato, float? ValorMaximo, Filtro.Valor[]? Valores)
        {
            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosAlbaranTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosAlbaranTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, Codigo = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosArticuloTipo { Texto, Numero, Importe, Porcentaje, Fecha, Desplegable = Texto, DesplegableEtiqueta = Numero, Rango = Importe, DesdeHasta = Porcentaje }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosArticuloFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, Chips = Lista, Tablilla = Desde_hasta, Sugerencias = Lista, SugerenciasCompletas = Lista_paginada, Desplegable = Lista, DesplegableMas = Lista_paginada }
        }
    }
}
