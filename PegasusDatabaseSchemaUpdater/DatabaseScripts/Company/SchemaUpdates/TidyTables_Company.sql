-- Tables not in the data dictionary: every table these scripts create is in it, so none is removed.
SELECT ''
