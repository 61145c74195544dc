namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the customers list.</summary>
public interface IFiltrosClienteDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos = null, string? Descripcion = null, Filtro.FiltrosClienteTipo Tipo = default, int? NDigitos = null, int? N_decim = null, string? Campo_pad = null, Filtro.FiltrosClienteFormato Formato = default, float? ValorMaximo = null, Filtro.Valor[]? Valores = null)
        {
            public int? N_digitos => NDigitos;

            public record OtrosCamposLista(string? Campo, string Descripcion, OtrosCamposLista.FiltrosClienteTipoOtros Tipo)
            {
                public int N_maximo { get; init; }
                public int N_digitos => N_maximo;
                public int N_decimales { get; init; }

                public enum FiltrosClienteTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, Contiene = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosClienteTipo { Texto, Numero, Importe, Porcentaje, Fecha, Alfanumerico = Texto, Entero = Numero }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosClienteFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, BusquedaRapida = Lista, TextBoxYComboBusquedaRapida = Lista_paginada, ComboSearch = Lista, ComboSearchYTextBoxBusquedaRapida = Lista_paginada, TextBox = Libre, CodigoPostal = Libre }
        }
    }
}
