/*
 * Paired contracts for turning equipment data into a string model and back.
 */
namespace LORVIRA.Equipment
{
	public interface IEquipmentDataToModel
	{
		string EquipmentDataToModel();
	}


	public interface IEquipmentModelToData<T>
	{
		void EquipmentModelToData(string modle);
	}
}
