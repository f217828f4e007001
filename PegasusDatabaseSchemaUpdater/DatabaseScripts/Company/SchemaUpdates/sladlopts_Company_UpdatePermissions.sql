-- Permissions of table [sladlopts]: the roles get no grants beyond their membership.
SELECT ''
