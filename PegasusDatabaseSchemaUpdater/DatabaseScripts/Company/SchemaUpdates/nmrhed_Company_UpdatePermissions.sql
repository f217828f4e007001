-- Permissions of table [nmrhed]: the roles get no grants beyond their membership.
SELECT ''
