namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the sales invoices' due dates list.</summary>
public interface IFiltrosVencimientoFacturaVentaDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos, string Descripcion, Filtro.FiltrosVencimientoTipo Tipo, int? N_digitos = null, int? N_decim = null, string? Campo_pad = null, Filtro.FiltrosVencimientoFormato Formato = default, float? ValorMaximo = null, Filtro.Valor[]? Valores = null)
        {
            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosVencimientoTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosVencimientoTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, ListaDesplegable = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosVencimientoTipo { Texto, Numero, Importe, Porcentaje, Fecha, Numerico = Numero }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosVencimientoFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, ListaDesplegable = Lista, ListaBusquedaRapida = Lista_paginada, ListaMultiple = Lista, ListaCasillas = Lista, ListaBusqueda = Lista_paginada, SinLista = Desde_hasta }
        }
    }
}
