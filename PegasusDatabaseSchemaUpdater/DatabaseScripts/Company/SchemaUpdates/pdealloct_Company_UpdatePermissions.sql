-- Permissions of table [pdealloct]: the roles get no grants beyond their membership.
SELECT ''
