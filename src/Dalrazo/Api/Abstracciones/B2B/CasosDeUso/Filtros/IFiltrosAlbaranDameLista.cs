namespace Dalrazo.Api.Abstracciones.B2B.CasosDeUso.Filtros;

/// <summary>The filter groups of the sales delivery notes list.</summary>
public interface IFiltrosAlbaranDameLista
{
    AgrupacionFiltro[] Ejecuta(string p_empgrupo_cod, string p_emp_cod);

    public record AgrupacionFiltro(string Agrupacion, AgrupacionFiltro.Filtro[] Filtros)
    {
        public record Filtro(string Campo, Filtro.OtrosCamposLista[]? OtrosCampos = null, string? Descripcion = null, Filtro.FiltrosAlbaranTipo Tipo = default, int? N_digitos = null, int? N_decim = null, string? DependeDe = null, Filtro.FiltrosAlbaranFormato FrmListaValores = default, float? ValorMaximo = null, Filtro.Valor[]? Valores = null)
        {
            public string? Campo_pad => DependeDe;
            public FiltrosAlbaranFormato Formato => FrmListaValores;

            public record OtrosCamposLista(string? Alias, string Descripcion, OtrosCamposLista.FiltrosAlbaranTipoOtros Tipo, int Elementos, int N_decim)
            {
                public string? Campo => Alias;
                public int N_digitos => Elementos;
                public int N_decimales => N_decim;

                public enum FiltrosAlbaranTipoOtros { Texto, Numero, Importe, Porcentaje, Fecha, SoloTexto = Texto }
            }

            public record Valor(string Cod, string Descrip);

            /// <summary>The response knows the first five members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosAlbaranTipo { Texto, Numero, Importe, Porcentaje, Fecha, Normal = Texto, SoloNumero = Numero }

            /// <summary>The response knows the first ten members; the use case's own names stand
            /// for the one whose meaning they hold.</summary>
            public enum FiltrosAlbaranFormato { Desde_hasta, Lista, Lista_paginada, Lista_seleccion_unica, Lista_seleccion_unica_paginada, Lista_compacta, Lista_compacta_paginada, Lista_compacta_seleccion_unica, Lista_compacta_seleccion_unica_paginada, Libre, Esencial = Lista, EsencialMas = Lista_paginada, CrearYElegirEn = Lista, CrearYElegirMasEn = Lista_paginada, PlaceHolder = Desde_hasta, PorDefecto_Lista = Lista_seleccion_unica }
        }
    }
}
