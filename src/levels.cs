// Build indices of the scenes that the scripts compare Application.loadedLevel with.
public enum levels
{
	HospitalSelect = 2,
	HospitalMenu = 3,
	DoctorMenu = 4
}
