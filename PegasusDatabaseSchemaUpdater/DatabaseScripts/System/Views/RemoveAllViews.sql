-- Views: the plain schema creates none, so there is none to remove.
SELECT ''
