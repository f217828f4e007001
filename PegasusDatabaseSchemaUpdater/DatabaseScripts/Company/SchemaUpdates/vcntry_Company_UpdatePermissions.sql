-- Permissions of table [vcntry]: the roles get no grants beyond their membership.
SELECT ''
