namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the sales invoices list.</summary>
public interface IFiltrosFacturaDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos, string Descripcion, Filtro.FiltrosFacturaTipo Tipo, int? N_digitos = null, int? N_decim = null, string? Campo_pad = null, Filtro.FiltrosFacturaFormato Formato = default, float? ValorMaximo = null, Filtro.Valor[]? Valores = null)
        {
            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosFacturasTipoOtros Tipo, int N_digitos, int N_decimales)
            {
                public enum FiltrosFacturasTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosFacturaTipo { Texto, Numero, Importe, Porcentaje, Fecha, NumericoConOtroCampoYFiltroBusquedaRapida = Numero }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosFacturaFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, PostBusquedaRapida = Lista_paginada, PostOpcionesBusquedaRapida = Lista_paginada, OpcionesExcluyentes = Lista_seleccion_unica, OpcionesExcluyentesConPlaceholder = Lista_seleccion_unica, Ninguno = Libre }
        }
    }
}
