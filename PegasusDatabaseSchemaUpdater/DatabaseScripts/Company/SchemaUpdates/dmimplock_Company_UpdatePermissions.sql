-- Permissions of table [dmimplock]: the roles get no grants beyond their membership.
SELECT ''
