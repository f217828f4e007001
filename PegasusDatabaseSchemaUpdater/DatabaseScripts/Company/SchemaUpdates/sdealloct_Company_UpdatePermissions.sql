-- Permissions of table [sdealloct]: the roles get no grants beyond their membership.
SELECT ''
