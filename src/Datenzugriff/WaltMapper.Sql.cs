namespace ElvoNex.Datenzugriff
{
public partial class WaltMapper {
	
	}
}
