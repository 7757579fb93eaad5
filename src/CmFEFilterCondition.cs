/*
 * Holds the search conditions for the received list and tests one subject and date against them.
 * The constructor calls Reset, so a new instance matches everything: both types are All, the
 * subject is empty and both dates are today.
 */
using System;

namespace QuanoTec.Mini.FileExchange {
	/// <summary>
	/// 件名の検索方法
	/// </summary>
	public enum FindSubjectType {
		/// <summary>すべて</summary>
		All,
		/// <summary>文字列を含む</summary>
		Contain
	}

	/// <summary>
	/// 日付の検索方法
	/// </summary>
	public enum FindDateType {
		/// <summary>すべて</summary>
		All,
		/// <summary>期間指定</summary>
		Range,
		/// <summary>日付指定</summary>
		Specific
	}

	/// <summary>
	/// 受信一覧の検索条件
	/// </summary>
	public class CmFEFilterCondition {
		public FindSubjectType SubjectType { get; set; }
		public string Subject { get; set; }
		public FindDateType DateType { get; set; }
		public DateTime FromDate { get; set; }
		public DateTime ToDate { get; set; }

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public CmFEFilterCondition() {
			Reset();
		}

		/// <summary>
		/// 条件を初期値（すべて表示）に戻す
		/// </summary>
		public void Reset() {
			SubjectType = FindSubjectType.All;
			Subject = string.Empty;
			DateType = FindDateType.All;
			FromDate = DateTime.Today;
			ToDate = DateTime.Today;
		}

		/// <summary>
		/// 件名と日付が条件に一致するか
		/// </summary>
		/// <returns>件名と日付の両方が一致すれば true</returns>
		public bool IsMatch(string subject, DateTime date) {
			// The subject is tested only for Contain. The test is case-sensitive, and an empty
			// Subject matches every subject because Contains of an empty string is true.
			bool subjectMatch = SubjectType != FindSubjectType.Contain || subject.Contains(Subject);
			bool dateMatch;
			switch (DateType) {
				case FindDateType.Range:
					// Only the date parts are compared, so both ends are inclusive whole days. If
					// FromDate is after ToDate, no date matches.
					dateMatch = FromDate.Date <= date.Date && date.Date <= ToDate.Date;
					break;
				case FindDateType.Specific:
					dateMatch = date.Date == FromDate.Date;
					break;
				default:
					dateMatch = true;
					break;
			}
			return subjectMatch && dateMatch;
		}
	}
}
