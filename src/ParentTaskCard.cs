/*
 * Pairs a task card's catalogue data with the user's progress; initWithData zeroes completed days
 * and clears the done-today flag.
 */
using UnityEngine;

public class ParentTaskCard  {
	public int ID;
	public ParentTaskCardData taskData;

	public int completeDays;
	public int insistDays;
	public bool isCompleteToday;

	public ParentTaskCard(){
	}

	public void initWithData(ParentTaskCardData data){
		ID=data.ID;
		taskData = data;
		completeDays = 0;
		isCompleteToday = false;
	}
}
